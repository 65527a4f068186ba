/*
 * Spins the object about Z at 50 degrees per second, starting from the angle p.
 */
using UnityEngine;

public class Anima : MonoBehaviour 
{
	public float p = -50;
	void LateUpdate () 
	{
		p += 50 * Time.deltaTime;
		transform.rotation = Quaternion.Euler (0, 0, p);
	}
}
