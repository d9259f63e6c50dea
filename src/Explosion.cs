using UnityEngine;

/// <summary>
/// Spawns rubble pieces when destroyed, but only if the sprite was on screen during the last
/// Update and its scene is not unloading.
/// </summary>
public class Explosion : MonoBehaviour
{
	public GameObject rubbleA;
	public GameObject rubbleB;
	private SpriteRenderer srend;

	private bool isVisible;

	public float rubbleSize = 1f;
	public float rubbleAmount = 5f;

	 void Start()
	{
		srend = GetComponent<SpriteRenderer>();
	}

	 void Update()
	{
		if(srend.isVisible)
		{
			isVisible = true;
		}
		else
		{
			isVisible = false;
		}
	}
	
	 void OnDestroy()
	{
		if(isVisible && gameObject.scene.isLoaded)
		{	
			// Each pass spawns one rubbleA and one rubbleB, so 5 passes give 10 pieces; the count
			// compares as a float.
			for(int i = 0; i < rubbleAmount; i++)
			{
                // Set before each spawn so the rubble reads the size for this explosion.
                GlobalVariables.currentRubbleSize = rubbleSize;
				Instantiate(rubbleA, transform.position, Quaternion.Euler(0,0,Random.Range(0,360)));
                Instantiate(rubbleB, transform.position, Quaternion.Euler(0,0,Random.Range(0,360)));
			}
		}
	}
}
