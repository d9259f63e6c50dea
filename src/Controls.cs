/*
 * Reads player input. Holding Space, or touching the left half of the screen, spends a full boost
 * meter. Up Arrow, or a touch on the right half, pushes the body upward. The first push unlocks
 * vertical movement, while X stays locked and rotation frozen.
 */
using UnityEngine;

public class Controls : MonoBehaviour
{
    Rigidbody2D rb;

    bool hasMoved;

    public int boostPower = 0;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
		if(GlobalVariables.boostReady && !GlobalVariables.invincible)
		{
			if(Input.GetKey(KeyCode.Space))
			{
				BoostMeter.BoostStart();
				BoostMeter.BoostEmpty();
			}
			
			if(Input.touchCount > 0)
			{
				foreach (Touch touch in Input.touches)
				{
					if(touch.position.x < Screen.width/2)
					{
						BoostMeter.BoostStart();
						BoostMeter.BoostEmpty();
					}
				}
			}
		}
    }

    void FixedUpdate()
    {
        if(Input.GetKey(KeyCode.UpArrow))
        {
            Ascend();
            HasMoved();
        }
		
		if(Input.touchCount > 0)
		{
			foreach (Touch touch in Input.touches)
			{
				if(touch.position.x > Screen.width/2)
				{
					Ascend();
					HasMoved();
				}
			}
		}
    }
	
	void Ascend()
	{
		// The force scales with boostPower, which defaults to 0, so with the default there is no
		// push.
		rb.AddForce(transform.up * boostPower * Time.deltaTime);
	}
	
	void HasMoved()
	{
		if(!hasMoved)
		{
			hasMoved = true;
			rb.constraints = RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezeRotation;
		}
	}
}
