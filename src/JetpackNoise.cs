/*
 * Mutes and unmutes the jetpack sound. Thrust input (Up Arrow or a right-half touch) or a boost
 * unmutes it unless the player's body is frozen by FreezeAll. Before the first such input, the
 * mute state stays as the scene set it; after that, releasing mutes it. The global muted flag
 * overrides this every frame.
 */
using UnityEngine;

public class JetpackNoise : MonoBehaviour
{
	private AudioSource audio;
	
	private GameObject player;
	private Rigidbody2D player_rigidbody2D;

	private bool rightTouch;
	private bool firstInput;
	
	 void Start()
	{
		audio = GetComponent<AudioSource>();
		player = GameObject.Find("Sprite - Player");
		player_rigidbody2D = player.GetComponent<Rigidbody2D>();
	}

	 void Update()
	{
		if(Input.touchCount > 0)
		{
			int count = 0;
			
			foreach (Touch touch in Input.touches)
			{
				if(touch.position.x > Screen.width/2)
				{
					count++;
				}
			}
			if(count > 0)
			{
				rightTouch = true;
			}
			else
			{
				rightTouch = false;
			}
		}
		else
		{
			rightTouch = false;
		}

		if(Input.GetKey(KeyCode.UpArrow) || rightTouch || GlobalVariables.speedModifier == 3f)
		{
			if(!firstInput)
			{
				firstInput = true;
			}
			if(player_rigidbody2D.constraints != RigidbodyConstraints2D.FreezeAll)
			{
				audio.mute = false; 
			}
		}
		else if(firstInput)
		{
			audio.mute = true;
		}
		
		if(GlobalVariables.muted)
		{
			audio.mute = true;
		}
	}
}
