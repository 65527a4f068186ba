/*
 * Holds the stone still as a kinematic body until it enters the camera's trigger. From then on,
 * each frame turns physics on and moves it left at Speed, until touching the player stops it and
 * makes it kinematic again.
 */
using UnityEngine;
public class Stone : MonoBehaviour
{
	private Rigidbody2D Myrb;
	public float Speed;
	private bool touchStone;

	public void Start ()
	{
		Myrb = GetComponent<Rigidbody2D> ();
		Myrb.isKinematic = true;
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "MainCamera") 
		{
			touchStone = true;
		}
		if (other.gameObject.tag == "Player") 
		{
			touchStone = false;
			Myrb.isKinematic = true;
		}
	}
	public void LateUpdate ()
	{
		if(touchStone == true)
		{
			Myrb.isKinematic = false;
			transform.position = new Vector3 (transform.position.x - Speed * Time.deltaTime, transform.position.y, transform.position.z);
		}
	}
}
