/*
 * Puts the object 8% across the screen at mid height, one unit from the main camera.
 */
using UnityEngine;

public class ScreenAlignment : MonoBehaviour
{
	void Start ()
	{
        transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width*0.08f, Screen.height/2, 1));
    }
}
