/*
 * Stores the run's distance as the high score when it beats the saved one, then shows the high
 * score to one decimal.
 */
using UnityEngine;
using UnityEngine.UI;

public class HighScore : MonoBehaviour
{
	Text text;

	void Start ()
	{
		text = GetComponent<Text>();

		if(GlobalVariables.currentDistance > PlayerPrefs.GetFloat("HighScore", 0))
		{
			PlayerPrefs.SetFloat("HighScore", GlobalVariables.currentDistance);
		}
		
		text.text = "HIGH SCORE: " + PlayerPrefs.GetFloat("HighScore", 0).ToString("F1") + "m";
	}
}
