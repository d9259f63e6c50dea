using UnityEngine;
using UnityEngine.UI;

public class Debug1 : MonoBehaviour {

	Text text;

	// Use this for initialization
	void Start () {

		text = GetComponent<Text> ();
	
	}
	
	// Update is called once per frame
	void Update () {

		// Rebuilt every frame; the speed factor shows two decimals.
		text.text = "SpeedMod: " + GlobalVariables.speedModifier.ToString("F2") + " ... Invincible: " 
			+ GlobalVariables.invincible.ToString () + " ... BoostReady: "
			+ GlobalVariables.boostReady.ToString ();
	
	}
}
