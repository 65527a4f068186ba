/*
 * Spins the object about Z at 50 times speed degrees per second, starting from p.
 */
using UnityEngine;

public class Anima1 : MonoBehaviour 
{
	public float speed;
	public float p = -50;
	void LateUpdate () 
	{
		p += 50 * Time.deltaTime*speed;
		transform.rotation = Quaternion.Euler (0, 0, p);
	}
}
