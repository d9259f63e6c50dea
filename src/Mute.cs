/*
 * Copies the global muted flag to this object's AudioSource every frame.
 */
using UnityEngine;

public class Mute : MonoBehaviour
{
	private AudioSource audio;
	
	 void Start()
	{
		audio = GetComponent<AudioSource>();
	}
	
	 void Update()
	{
		if(GlobalVariables.muted)
		{
			audio.mute = true;
		}
		else
		{
			audio.mute = false;
		}
	}
}
