/*
 * Moves a rubble piece in a random direction, scaled by the shared rubble size.
 */
using UnityEngine;

public class RubbleMovement : MonoBehaviour
{
	private float speed;
	private float randomizer;
	private float xTranslation;
	private float yTranslation;

	 void Start()
	{
		speed = Random.Range(5, 10);
		// speed is an integer from 5 to 9, and splitting it gives |x| + |y| = speed; for example,
		// 7 could split as 3 and 4, each with a random sign.
		randomizer = Random.Range(0, speed);

		xTranslation = RandomNegate(randomizer);
		yTranslation = RandomNegate(speed - randomizer);
		transform.localScale *= GlobalVariables.currentRubbleSize;
	}

	 void Update()
	{
		transform.Translate(new Vector3(xTranslation, yTranslation, 0) * Time.deltaTime);
	}

	private float RandomNegate(float input)
	{
		if(Random.value < 0.5f)
		{
			return input;
		}
		else
		{
			return -input;
		}
	}
}
