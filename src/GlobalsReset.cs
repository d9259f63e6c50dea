/*
 * Resets run state on start, including baseSpeed, which it sets to 1 while its initial value is 3.
 */
using UnityEngine;

public class GlobalsReset : MonoBehaviour
{
	void Start ()
	{
        GlobalVariables.speedModifier = 1;
		GlobalVariables.invincible = false;
        GlobalVariables.boostReady = true;
		GlobalVariables.currentDistance = 0;
		GlobalVariables.baseSpeed = 1;
	}
}
