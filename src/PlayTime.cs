using UnityEngine;

public class PlayTime : MonoBehaviour
{
	void Update ()
	{
		// Accumulates across scenes to decide when an ad may play.
		GlobalVariables.playTime += Time.deltaTime;
	}
}
