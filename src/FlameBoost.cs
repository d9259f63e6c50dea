/*
 * Shows the boost flame sprite only while speedModifier equals 3, the boosted value.
 */
using UnityEngine;

public class FlameBoost : MonoBehaviour
{
	SpriteRenderer srend;
	 void Start()
	{
		srend = GetComponent<SpriteRenderer>();
	}
	 void Update()
	{
		if(GlobalVariables.speedModifier == 3f)
		{
			srend.enabled = true;
		}
		else
		{
			srend.enabled = false;
		}
	}
}
