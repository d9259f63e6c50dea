/*
 * Raises the shared baseSpeed by 0.1 at start and every 12 seconds after that.
 */
using UnityEngine;

public class SpeedIncrease : MonoBehaviour
{
	void Start ()
	{
		InvokeRepeating("IncreaseSpeed", 0f, 12f);
	}

	void IncreaseSpeed()
	{
        GlobalVariables.baseSpeed += 0.1f;
	}
}
