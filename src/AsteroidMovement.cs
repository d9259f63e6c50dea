/*
 * Drifts and spins an asteroid: Start picks a random shrink, speed, spin and drift offset, and
 * Update scales speed by shared global values, adding a vertical slope when bMovement is set.
 */
using UnityEngine;

public class AsteroidMovement : MonoBehaviour {

	public float speedMin;
	public float speedMax;
	public float rotationMin;
	public float rotationMax;
	public bool bMovement = false;

	float speed;
	float rotation;

	float angleRandomizer;
	float initialY;

	// Use this for initialization
	void Start () {

		float sizeAdjust = Random.Range (0.0f, 0.5f);

		angleRandomizer = Random.Range (-2.5f, 2.5f);

		initialY = transform.position.y;

		// Negative speed sends the asteroid toward -x when the global factors are positive.
		speed = Random.Range (-speedMax, -speedMin);
		rotation = Random.Range (rotationMin, rotationMax);

		transform.localScale -= new Vector3 (sizeAdjust, sizeAdjust, 0.0f);
	
	}
	
	// Update is called once per frame
	void Update () {

		float newSpeed = speed* GlobalVariables.speedModifier * GlobalVariables.baseSpeed;

		if (!bMovement) {
			transform.Translate(new Vector3(newSpeed, 0, 0) * Time.deltaTime, Space.World);
		} else {
			// Example: initialY 3.2 and randomizer 0 give a slope of (3.2-1)/20 = 0.11 times
			// newSpeed.
			transform.Translate (new Vector3 (newSpeed, newSpeed * ((initialY + angleRandomizer - (initialY / 3.2f)) / 20.0f), 0) * Time.deltaTime, Space.World);
		}
		transform.Rotate(new Vector3 (0, 0, rotation) * Time.deltaTime);
	}
}
