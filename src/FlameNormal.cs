/*
 * Shows the normal thrust flame while the player thrusts with Up Arrow or a right-half touch, but
 * not during a boost. Until this object's own height first changes, the thrust check leaves the
 * flame as the scene set it. The flame is also hidden whenever the player sprite is hidden, as in
 * the blinking after a crash, and while the player's body is frozen by FreezeAll after it has
 * moved.
 */
using UnityEngine;

public class FlameNormal : MonoBehaviour
{
    private SpriteRenderer srend;
    private SpriteRenderer srendP;
    private Rigidbody2D rb;
    
    private GameObject player;

    private bool rightTouch;
    private bool hasMoved;

    private float startPos;

    void Start()
    {
        player = GameObject.Find("Sprite - Player");
        srend = GetComponent<SpriteRenderer>();
        srendP = player.GetComponent<SpriteRenderer>();
        rb = player.GetComponent<Rigidbody2D>();
        startPos = transform.position.y;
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

        // Any change from the start height, however small, sets hasMoved, and nothing clears it
        // again.
        if(transform.position.y != startPos)
        {
            hasMoved = true;
        }

        if(hasMoved)
        {
            if(Input.GetKey(KeyCode.UpArrow) || rightTouch)
            {
                if(GlobalVariables.speedModifier != 3f)
                {
                    srend.enabled = true; 
                }
                else
                {
                    srend.enabled = false;
                }
            }
            else
            {
                srend.enabled = false;
            }
        }

        if(!srendP.enabled)
        {
            srend.enabled = false;
        }

        if(rb.constraints == RigidbodyConstraints2D.FreezeAll && hasMoved)
        {
            srend.enabled = false;
        }
    }
}
