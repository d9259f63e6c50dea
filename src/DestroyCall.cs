/*
 * Destroys its object half a second after its sprite, having once been visible, is no longer
 * visible to any camera.
 */
using UnityEngine;

public class DestroyCall : MonoBehaviour
{
	bool enteredView = false;
	SpriteRenderer srend;

	void Start ()
	{
		srend = GetComponent<SpriteRenderer>();
	}
	
	void Update ()
	{
		if(srend.isVisible)
		{
			enteredView = true;
		}
		if(enteredView && !srend.isVisible)
		{
			Invoke("DoDestroy", 0.5f);
		}
	}

	void DoDestroy()
	{
		Destroy(gameObject);
	}
}
