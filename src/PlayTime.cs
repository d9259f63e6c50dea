/*
 * Initializes Unity Ads with the stored ID and adds each frame's time to the shared playTime.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class PlayTime : MonoBehaviour
{
	void Start ()
	{
		Advertisement.Initialize(GlobalVariables.adID);
	}

	void Update ()
	{
		GlobalVariables.playTime += Time.deltaTime;
	}
}
