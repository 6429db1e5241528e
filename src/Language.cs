/*
 * Holds interface strings as static fields that any script reads directly, such as money.
 */
using System.Collections.Generic;
using UnityEngine;

public class Language : MonoBehaviour {
	public static string newGame, money, bank, language, quit, takeMoneyQuestion, badWin,
						goodWin, takeMoney, Continue;	
	public static string menu;
	public static List<string> answerThink = new List<string>();
}
