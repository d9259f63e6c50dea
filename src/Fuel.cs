/*
 * Gives a boost when the object named Sprite - Player touches it, then removes itself.
 */
using UnityEngine;

public class Fuel : MonoBehaviour
{
	 void OnTriggerEnter2D(Collider2D col)
	{	
		if(col.gameObject == GameObject.Find("Sprite - Player"))
		{
			BoostMeter.BoostStart();
			Destroy(gameObject);
		}
	}
}
