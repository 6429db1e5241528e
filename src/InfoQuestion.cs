/*
 * Shows one prize level's number and prize on two UI texts. setNumber stores the number and looks
 * up its prize; Start then writes both, with the shared money label after the prize. setNumber
 * must run before Start, or both texts show 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoQuestion : MonoBehaviour {

	public Text txtNumber, txtPrice;

	private int number;
	private int price;


	// Use this for initialization
	void Start () {
		txtNumber.text = number.ToString();
		txtPrice.text = price + " " + Language.money;
	}

	public void setNumber(int number)
	{
		this.number = number;
		setPrice(number);
	}

	public void setPrice(int number)
	{
		// Numbers outside 1 to 15 leave price as it was, which is 0 unless set before.
		switch(number)
		{
		case 1: price = 500; break;
		case 2: price = 1000; break;
		case 3: price = 2000; break;
		case 4: price = 3000; break;
		case 5: price = 5000; break;
		case 6: price = 10000; break;
		case 7: price = 15000; break;
		case 8: price = 25000; break;
		case 9: price = 50000; break;
		case 10: price = 100000; break;
		case 11: price = 200000; break;
		case 12: price = 400000; break;
		case 13: price = 800000; break;
		case 14: price = 1500000; break;
		case 15: price = 3000000; break;
		default: break;
		}
	}

	public int getPrice()
	{
		return price;
	}
}
