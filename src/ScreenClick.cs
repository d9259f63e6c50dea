using UnityEngine;
using UnityEngine.SceneManagement;

public class ScreenClick : MonoBehaviour
{
	void Update ()
	{
		// A new touch or a left click goes back to the title.
		if( (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButtonDown(0))
		{
            SFX.Play("Cancel");
			SceneManager.LoadScene("title");
		}
	}
}
