/*
 * Shows the distance of the run just ended, to one decimal place.
 */
using UnityEngine;
using UnityEngine.UI;

public class FinalScore : MonoBehaviour
{
	Text text;

	void Start ()
	{
		text = GetComponent<Text>();

		text.text = GlobalVariables.currentDistance.ToString("F1") + "m";
	}
}
