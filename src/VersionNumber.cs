/*
 * Shows the application's version string in this object's Text component.
 */
using UnityEngine;
using UnityEngine.UI;

public class VersionNumber : MonoBehaviour
{
	public Text text;

	void Start()
	{
        text = GetComponent<Text>();

        text.text = "Version: " + Application.version;
    }
}
