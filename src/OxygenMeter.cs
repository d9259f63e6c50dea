/*
 * Runs the oxygen supply as the right edge of a UI bar. The edge starts at 233 and drains
 * steadily, and the game_over scene loads once it falls below 129. At 155 or below the bar turns
 * red and the alarm plays unless muted; above that the bar is green and silent. Pickups add 40
 * (capped at 233) and crashes take 25, through static methods that rely on Start having set
 * rtrans.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class OxygenMeter : MonoBehaviour
{
	public static RectTransform rtrans;
	public GameObject hudUI;
	public GameObject gameOverUI;

	private Image img;
	
	private GameObject alarm;
	private AudioSource alarm_AudioSource;

	 void Start()
	{
		rtrans = GetComponent<RectTransform>();
		rtrans.offsetMax = new Vector2(233, rtrans.offsetMax.y);

		img = GetComponent<Image>();

		alarm = GameObject.Find("Audio - Alarm");
		alarm_AudioSource = alarm.GetComponent<AudioSource>();
	}

	 void Update()
	{
		// Drains 2 units a second, so a full bar at 233 reaches 129 after 52 s.
		rtrans.offsetMax -= new Vector2(Time.deltaTime * 2, 0);
		
		if(rtrans.offsetMax.x < 129f)
		{
            SFX.Play("Cancel");
			SceneManager.LoadScene("game_over");
		}
		
		if(rtrans.offsetMax.x <= 155f)
		{
			img.color = new Color(1f, 0f, 0f, 0.627f);
			if(!GlobalVariables.muted)
			{
				alarm_AudioSource.mute = false;
			}
			else
			{
				alarm_AudioSource.mute = true;
			}
		}
		else
		{
			img.color = new Color(0f, 1f, 0f, 0.627f);
			alarm_AudioSource.mute = true;
		}
	}

	public static void OxygenIncrease()
	{
		float newPos = rtrans.offsetMax.x + 40;

		if(newPos > 233)
		{
			rtrans.offsetMax = new Vector2(233, rtrans.offsetMax.y);
		}
		else
		{
			rtrans.offsetMax += new Vector2(40, 0);
		}
	}

	public static void OxygenDecrease()
	{
		rtrans.offsetMax -= new Vector2(25, 0);
	}
}
