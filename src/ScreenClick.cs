using UnityEngine;
using UnityEngine.SceneManagement;

public class ScreenClick : MonoBehaviour
{
	void Update ()
	{
		// Any touch or left click goes back to the title.
		if( Input.touchCount > 0 || Input.GetMouseButtonDown(0))
		{
            SFX.Play("Cancel");
			SceneManager.LoadScene("title");
		}
	}
}
