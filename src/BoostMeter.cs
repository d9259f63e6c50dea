/*
 * Tracks the boost charge as the width of a UI bar and runs timed boosts through shared static
 * state. The bar starts full at 120. One coroutine refills it by 20 units every 2 s, and another
 * blinks it while full. Update flags the boost ready at 120, counts boostTime down and drops
 * speedModifier from 3 back to 1 when it runs out. Other scripts call BoostStart and BoostEmpty,
 * which rely on Start having set rtrans and img.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class BoostMeter : MonoBehaviour
{
    public static RectTransform rtrans = null;
	public static Image img;

    public static float boostTime;

    void Start()
    {
        rtrans = GetComponent<RectTransform>();
		img = GetComponent<Image>();

        rtrans.offsetMax = new Vector2(120, -38);

		StartCoroutine("MeterIncrease");
        StartCoroutine("BoostFlash");
    }

    void Update()
    {
		if(rtrans.offsetMax.x == 120f)
		{
			GlobalVariables.boostReady = true;
		}

        // Clamps at zero so the equality test below can fire; for example, 0.01 s left with a
        // 0.016 s frame gives exactly 0.
        if(boostTime - Time.deltaTime > 0f)
        {
            boostTime -= Time.deltaTime;
        }
        else
        {
            boostTime = 0f;
        }

        if (boostTime == 0f && GlobalVariables.speedModifier == 3f)
        {
            GlobalVariables.speedModifier = 1f;
        }
    }

    IEnumerator MeterIncrease()
    {
        while (true)
        {
            yield return new WaitForSeconds(2);
            if (rtrans.offsetMax.x < 120)
            {
                rtrans.offsetMax += new Vector2(20, 0);
            }
        }
    }

    IEnumerator BoostFlash()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            if (rtrans.offsetMax.x == 120f)
            {
                img.enabled = !img.enabled;
            }
        }
    }

    public static void BoostStart()
    {
        GlobalVariables.speedModifier = 3f;
        boostTime += 1.5f;
    }

    public static void BoostEmpty()
    {
        GlobalVariables.boostReady = false;
        rtrans.offsetMax = new Vector2(0, rtrans.offsetMax.y);
		img.enabled = true;
    }
}
