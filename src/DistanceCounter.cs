/*
 * Resets the shared distance on start. Each frame it adds elapsed time × 2 × speedModifier ×
 * baseSpeed and shows the total to one decimal with an m suffix.
 */
using UnityEngine;
using UnityEngine.UI;

public class DistanceCounter : MonoBehaviour
{
	Text text;
	
	void Start ()
	{
		text = GetComponent<Text>();
        GlobalVariables.currentDistance = 0;
    }
	
	void Update ()
	{
		GlobalVariables.currentDistance += Time.deltaTime * 2f * GlobalVariables.speedModifier * GlobalVariables.baseSpeed;
		text.text = GlobalVariables.currentDistance.ToString("F1") + "m";
    }
}
