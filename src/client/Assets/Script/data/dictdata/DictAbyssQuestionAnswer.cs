/*
 * Serializable DataObj record of a string answer with integer questionId and isCorrect; isCorrect
 * is an int, not a bool.
 */
using UnityEngine;

[System.Serializable]
public class DictAbyssQuestionAnswer : DataObj 
{
	public DictAbyssQuestionAnswer()
	{
	}
	public  int questionId { get; set; }
	public  string answer { get; set; }
	public  int isCorrect { get; set; }
	public  string version { get; set; }
}
