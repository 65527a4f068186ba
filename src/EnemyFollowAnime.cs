/*
 * Spins the object about Z the opposite way to Anima1, at 50 times speed degrees per second.
 */
using UnityEngine;

public class EnemyFollowAnime : MonoBehaviour 
{
	public float speed;
	public float p = -50;

	void LateUpdate () 
	{
		p -= 50 * Time.deltaTime*speed;
		transform.rotation = Quaternion.Euler (0, 0, p);
	}
}
