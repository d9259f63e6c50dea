/*
 * Turns the Toggle on at start if already muted, then each frame copies its state into the global
 * muted flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class MuteButton : MonoBehaviour
{
	Toggle toggle;

	void Start ()
	{
		toggle = GetComponent<Toggle>();
		
		if(GlobalVariables.muted)
		{
			toggle.isOn = true;
		}
	}
	
	void Update ()
	{
		if(toggle.isOn)
		{
			GlobalVariables.muted = true;
		}
		else
		{
			GlobalVariables.muted = false;
		}
	}
}
