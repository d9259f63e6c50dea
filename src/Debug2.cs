using UnityEngine;
using UnityEngine.UI;

public class Debug2 : MonoBehaviour {

	Text text;

	// Use this for initialization
	void Start () {

		// Caches this GameObject's Text once rather than per frame.
		text = GetComponent<Text> ();

	}
	
	// Update is called once per frame
	void Update () {

		text.text = "BaseSpeed: " + GlobalVariables.baseSpeed.ToString("F2") + " ... PlayTime: "
			+ GlobalVariables.playTime.ToString("F1");
	
	}
}
