/*
 * Scrolls this object's material texture sideways each frame, at a rate scaled by scrollSpeed, the
 * shared speed modifier and the base speed.
 */
using UnityEngine;

public class BackgroundScroll : MonoBehaviour
{
	private Renderer rend;
    public float scrollSpeed;

	 void Start()
	{
		rend = GetComponent<Renderer>();
	}

	 void Update()
	{
        Vector2 offset = new Vector2(scrollSpeed * GlobalVariables.speedModifier * GlobalVariables.baseSpeed * Time.deltaTime / 100, 0);
		rend.material.mainTextureOffset += offset;
	}
}
