/*
 * Moves the object left in world space by speed × speedModifier × baseSpeed units per second.
 */
using UnityEngine;

public class ItemMovement : MonoBehaviour
{
    public int speed = 1;

	 void Update()
	{
		transform.Translate(new Vector3(-speed * GlobalVariables.speedModifier * GlobalVariables.baseSpeed * Time.deltaTime, 0, 0), Space.World);
	}
}
