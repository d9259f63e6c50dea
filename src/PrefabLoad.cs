/*
 * Instantiates prefab unless a clone of it, found by its (Clone) name, already exists.
 */
using UnityEngine;

public class PrefabLoad : MonoBehaviour
{
	public GameObject prefab;

	 void Start()
	{
		if(!GameObject.Find(prefab.name + "(Clone)"))
		{
			Instantiate(prefab);
		}
	}
}
