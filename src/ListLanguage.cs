/*
 * Fills a grid with one prefab per cell, giving each its language code. Start first builds the
 * 13-code list, then splits the panel's rect into rows by cols cells and instantiates rows times
 * cols prefabs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ListLanguage : MonoBehaviour {

	public int rows;
	public int cols;

	public GameObject inputFieldPrefab;
	List<string> listLanguage = new List<string>();

	// Use this for initialization
	void Start () {

		AddLanguage();

		RectTransform rt = gameObject.GetComponent<RectTransform> ();
		GridLayoutGroup g = gameObject.GetComponent<GridLayoutGroup> ();

		// For example, a 600 by 400 rect with cols 3 and rows 2 gives cells 200 by 200.
		g.cellSize = new Vector2(rt.rect.width / cols , rt.rect.height / rows);

		print(rt.rect.width + "-" + rt.rect.height);
		// add some buttons to this grid
		for (int i = 0; i < rows; i++) 
		{
			for (int j = 0; j < cols; j++) 
			{
				GameObject go = Instantiate(inputFieldPrefab);
				// Passing false keeps the prefab's local layout values, so the grid places it
				// rather than its world position.
				go.transform.SetParent(gameObject.transform, false);
				// The code is picked by row index i, so all cells in a row share it, and rows
				// above 13 would index past the list.
				go.GetComponent<Country>().setLanguage(listLanguage[i]);
			}
		}
	}
	void AddLanguage()
	{
		listLanguage.Add("EN");
		listLanguage.Add("BR");
		listLanguage.Add("DE");
		listLanguage.Add("ES");
		listLanguage.Add("FR");
		listLanguage.Add("GR");
		listLanguage.Add("IT");
		listLanguage.Add("NL");
		listLanguage.Add("PL");
		listLanguage.Add("PR");
		listLanguage.Add("RO");
		listLanguage.Add("RU");
		listLanguage.Add("VI");

	}

}
