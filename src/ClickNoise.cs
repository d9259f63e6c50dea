/*
 * Plays the named sound effect through SFX whenever this UI element is clicked.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ClickNoise : MonoBehaviour, IPointerClickHandler
{
    public string audioClip = "Select";

	public void OnPointerClick(PointerEventData pointerEventData)
	{
		SFX.Play(audioClip);
	}
}
