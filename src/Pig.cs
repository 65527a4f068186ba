/*
 * Moves the pig right at Speed once it enters the camera's trigger, playing the pig sound, and
 * stops it when it touches the player.
 */
using UnityEngine;

public class Pig : MonoBehaviour 
{
	public float Speed;
	private bool TochPig;
	private bool touchPlayer;
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "MainCamera") 
		{
			TochPig = true;
			MainGame.Instan_mainGame.Soundpig (); 
			Debug.Log ("pig");
		}
		if (other.gameObject.tag == "Player") 
		{
			TochPig = false;
		}

	}
	void LateUpdate () 
	{
		if (TochPig == true) 
		{
			transform.position = new Vector3 (transform.position.x + Speed * Time.deltaTime, transform.position.y, transform.position.z);
		} 
	}
}
