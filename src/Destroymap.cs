/*
 * Destroys any object whose collider enters this object's 2D trigger.
 */
using UnityEngine;

public class Destroymap : MonoBehaviour 
{
	public void OnTriggerEnter2D(Collider2D map)
	{
		Destroy (map.gameObject);
	}
}
