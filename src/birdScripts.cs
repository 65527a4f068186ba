/*
 * Registers itself as the static BirdInstans and fires the "Bird" animator trigger when MainGame
 * starts play.
 */
using UnityEngine;

public class birdScripts : MonoBehaviour 
{
	public Animator BirdAnim;
	public static birdScripts BirdInstans;
    // Use this for initialization


    void Start () 
	{
		BirdAnim = GetComponent<Animator> ();
		if(BirdInstans == null)
		{
			BirdInstans = this;
		}
	}
	public void MoveBird()
	{
		BirdAnim.SetTrigger ("Bird");
	}
}
