/*
 * Plays a sound effect by finding the scene object named Audio - plus the clip name, or its
 * (Clone) copy, and calling Play on its AudioSource. It does nothing if neither exists.
 */
using UnityEngine;

public class SFX : MonoBehaviour
{
	public static void Play(string clip)
	{
		if(GameObject.Find("Audio - " + clip) != null)
		{
			GameObject sfx = GameObject.Find("Audio - " + clip);
			AudioSource source = sfx.GetComponent<AudioSource>();
			
			source.Play();
		}
		else if(GameObject.Find("Audio - " + clip + "(Clone)") != null)
		{
			GameObject sfx = GameObject.Find("Audio - " + clip + "(Clone)");
			AudioSource source = sfx.GetComponent<AudioSource>();
			
			source.Play();
		}
	}
}
