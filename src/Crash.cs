/*
 * Handles the player hitting an asteroid. The asteroid is destroyed, and unless the player is
 * already invincible, the player spins for 1 s, blinks and becomes invincible. A hit outside a
 * boost costs oxygen and drops speedModifier to 0.25, and after 1 s SpeedCorrect starts raising it
 * again. Once the modifier is back at 1 or more, Update clamps it to 1 and stops the blink. A hit
 * during a boost (modifier 3) only ends the boost, with blinking and invincibility lasting 1 s.
 */
using UnityEngine;

public class Crash : MonoBehaviour
{
    private Rigidbody2D rb;
    private SpriteRenderer sr;

    private bool crashEvent = false;
	
	void Start ()
	{
        rb = GetComponent<Rigidbody2D>();
        sr = GetComponent<SpriteRenderer>();
	}
	
	void Update ()
    {
	    if(GlobalVariables.speedModifier >= 1 && crashEvent)
        {
            CancelInvoke("SpeedCorrect");
            GlobalVariables.speedModifier = 1;
            StopFlash();
            crashEvent = false;
        }
	}

    void OnCollisionEnter2D(Collision2D col)
    {
        if(col.gameObject.tag == "Asteroid")
        {
            Destroy(col.gameObject);
            if(!GlobalVariables.invincible)
            {
                if(GlobalVariables.speedModifier != 3f)
                {
                    OxygenMeter.OxygenDecrease();
                    GlobalVariables.speedModifier = 0.25f;
                    InvokeRepeating("SpeedCorrect", 1f, Time.deltaTime / 10f);
                    crashEvent = true;
                }
                else
                {
                    GlobalVariables.speedModifier = 1;
                    Invoke("StopFlash", 1f);
                }
                GlobalVariables.invincible = true;
                // FreezeAll holds the player in place while spinning, and other scripts read it to
                // hide the flame and sound; StopSpin restores the normal constraints.
                rb.constraints = RigidbodyConstraints2D.FreezeAll;
                InvokeRepeating("PlayerSpin", 0f, 0.01f);
                Invoke("StopSpin", 1f);
                InvokeRepeating("PlayerFlash", 0f, 0.1f);
                SFX.Play("Crash");
            }
        }
    }

    void PlayerSpin()
    {
        rb.rotation += 10;
    }

    void StopSpin()
    {
        CancelInvoke("PlayerSpin");
        rb.constraints = RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezeRotation;
        rb.rotation = 0;
    }

    void PlayerFlash()
    {
        sr.enabled = !sr.enabled;
    }

    void StopFlash()
    {
        CancelInvoke("PlayerFlash");
        GlobalVariables.invincible = false;
        sr.enabled = true;
    }

    void SpeedCorrect()
    {
        GlobalVariables.speedModifier += Time.deltaTime / 10;
    }
}
