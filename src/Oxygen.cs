/*
 * Refills oxygen when the object named Sprite - Player touches it, then removes itself.
 */
using UnityEngine;

public class Oxygen : MonoBehaviour
{
	 void OnTriggerEnter2D(Collider2D col)
	{
		if(col.gameObject == GameObject.Find("Sprite - Player"))
		{
			Destroy(gameObject);
			OxygenMeter.OxygenIncrease();
		}
	}
}
