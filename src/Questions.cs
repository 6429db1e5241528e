/*
 * Holds one question, its four answer texts, a difficulty and which answer is correct.
 */
using UnityEngine;

[System.Serializable]
public class Questions
{
    public int id;
    public string question;
    public string answer1;
    public string answer2;
    public string answer3;
    public string answer4;
    public int difficulty;
    public int correctAnswer;
}
