/*
 * Picks a game-over message by comparing the run's distance with the saved high score: at least
 * equal to it, above half of it, or lower.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverMessage : MonoBehaviour
{
	Text text;

	 void Start()
	{
		text = GetComponent<Text>();
		
		// The >= test stays true even if HighScore has already saved this run's distance.
		if(GlobalVariables.currentDistance >= PlayerPrefs.GetFloat("HighScore", 0))
		{
			text.text = "GREAT JOB!!!\nNEW HIGH SCORE!!!";
		}
		else if(GlobalVariables.currentDistance > PlayerPrefs.GetFloat("HighScore", 0)/2)
		{
			text.text = "NICE TRY!!!\nBETTER LUCK NEXT TIME!!!";
		}
		else
		{
			text.text = "NOT GOOD!!!\nYOU COULD DO BETTER!!!";
		}
	}
}
