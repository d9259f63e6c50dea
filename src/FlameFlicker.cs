/*
 * Makes a flame sprite flicker: a coroutine toggles a flag every 0.05 s, and Update sets the
 * sprite's alpha to 0.8 or 0.4 to match.
 */
using UnityEngine;
using System.Collections;

public class FlameFlicker : MonoBehaviour
{
	SpriteRenderer srend;
	bool flicker;

	void Start()
	{
		srend = GetComponent<SpriteRenderer>();
		StartCoroutine("Flicker");
	}

	void Update()
	{
		if(flicker)
		{
			srend.color = new Color(1f, 1f, 1f, 0.8f);
		}
		else
		{
			srend.color = new Color(1f, 1f, 1f, 0.4f);
		}
	}

	 IEnumerator Flicker()
	{
		while(true)
		{
			yield return new WaitForSeconds(0.05f);
			flicker = !flicker;
		}
	}
}
