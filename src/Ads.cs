/*
 * Gates the game scene behind a video ad: when one is ready and more than 120 s of play time have
 * built up, it shows the ad and resets the timer; otherwise the game loads at once.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class Ads : MonoBehaviour
{
	void Start()
	{
		if(Advertisement.IsReady() && GlobalVariables.playTime > 120f)
		{
			Advertisement.Show("video");
			// Polls every 0.1 s and loads the game scene as soon as the ad stops showing.
			InvokeRepeating("WaitForClose", 0f, 0.1f);

			GlobalVariables.playTime = 0f;
		}
		else
		{
			SceneManager.LoadScene("game");
		}
	}

	void WaitForClose()
	{
		if(!Advertisement.isShowing)
		{
			SceneManager.LoadScene("game");
		}
	}
}
