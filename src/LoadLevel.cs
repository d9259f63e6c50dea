/*
 * Loads the scene named in levelName when the attached Button is clicked; Start adds the listener.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadLevel : MonoBehaviour
{
	public string levelName;

	private Button button;

	 void Start ()
	{
		button = GetComponent<Button>();
		button.onClick.AddListener(() => Press());
	}

	void Press()
	{
		SceneManager.LoadScene(levelName);
	}
}
