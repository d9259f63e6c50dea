/*
 * Shows the saved high score, or 0.0 if none is saved, to one decimal.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitleScoreDisplay : MonoBehaviour
{
	Text text;

	void Start()
	{
		text = GetComponent<Text>();

		text.text = "HIGH SCORE: " + PlayerPrefs.GetFloat("HighScore", 0).ToString("F1") + "m";
	}
}
