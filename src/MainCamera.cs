/*
 * Once play starts, drifts the camera right at 1.5 units per second until it passes the player. It
 * then snaps to the player, shows the touch prompt and marks MainGame ready, and afterwards tracks
 * the player each frame. A trigger named "Instan" spawns the next map.
 */
using UnityEngine;

public class MainCamera : MonoBehaviour 
{
	public Transform Players;
	private bool FollowPlayer;
	public float Speed;
	private Vector2 velocity;
	void LateUpdate () 
	{
		if(MainGame.Instan_mainGame.ReturnIsPlayGames()==true)
		{
			if(FollowPlayer==false)
			{
				transform.Translate(Vector3.right * 1.5f * Time.deltaTime , Space.World);
				if(transform.position.x > Players.position.x)
				{
					transform.position = new Vector3(Players.position.x, transform.position.y,transform.position.z);
					FollowPlayer = true;
					MainGame.Instan_mainGame.Imagertouchs ();
					MainGame.Instan_mainGame.Rtunrellttoplay ();
				}
			}
			else
			{
				// Lerp clamps its factor to 1, and this factor is far above 1 for normal frame
				// times. The camera therefore lands on the player each frame before Y and Z are
				// pinned to 0 and -10.
				transform.position = Vector3.Lerp(transform.position, Players.position, Time.fixedDeltaTime * 100000000 * Time.deltaTime);
				transform.Translate (Vector3.zero,Space.World);
				transform.position = new Vector3 (transform.position.x, 0, -10);
			}
		}
	}
	void OnTriggerEnter2D(Collider2D Target)
	{
		if (Target.name == "Instan") 
		{
			MainGame.Instan_mainGame.LoadMap ();
		}
	}
}
