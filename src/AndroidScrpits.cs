/*
 * Turns the first touch on screen into swipe gestures. Update records where a touch began, and
 * while it moves it compares the horizontal and vertical travel against a threshold of one sixth
 * of the screen width. A rightward swipe asks MainGame to arm the dash, and a downward swipe flags
 * the player's duck animation. Up and left swipes only log.
 */
using UnityEngine;

public class AndroidScrpits : MonoBehaviour 
{
	private Vector3 startPos;
	private float minSwipeDistX;
	private float minSwipeDistY;
	private bool isJump;
	private bool isSwipe;
	private bool isTouch;

	void Start () 
	{
		// Both thresholds come from the screen width, and the division is integer division: on a
		// 1080-pixel-wide screen, Screen.width / 6 gives 180 pixels.
		minSwipeDistX = minSwipeDistY = Screen.width / 6;
	}
	//swipe
	public void ActionUpSwipe()
	{
	}
	public void ActionDownSwipe()
	{
		Players.Instan_players.KoongdownAnimation ();
	}
	public void ActionRightSwipe()
	{
		Debug.Log ("Swipe Right");
		MainGame.Instan_mainGame.setboolwipes ();
	}
	public void ActionLefthSwipe()
	{
		
	}
	//Touch
	protected void Update()
	{
		if (Input.touchCount > 0)
		{
			Touch touch = Input.touches[0];
			switch (touch.phase)
			{
			case TouchPhase.Began:
				startPos = touch.position;
				break;

			case TouchPhase.Moved: 
				isSwipe = true;
				isTouch=true;

				// Travel on each axis is measured separately as an absolute distance, so a
				// diagonal drag can pass both thresholds in the same frame and fire two actions.
				float swipeDistHorizontal = (new Vector3(touch.position.x, 0f , 0f) - new Vector3(startPos.x, 0f ,0f)).magnitude;
				float swipeDistVertical = (new Vector3(0f, touch.position.y ,0f) - new Vector3(0f, startPos.y ,0f)).magnitude;

				if(swipeDistHorizontal > minSwipeDistX) 
				{
					float swipeValueX = Mathf.Sign(touch.position.x - startPos.x);
					if(swipeValueX > 0 && isSwipe) {
						isTouch=false;
						isSwipe =false;
						ActionRightSwipe();
						Debug.Log ("left");
					}else if(swipeValueX < 0 && isSwipe) {
						isTouch=false;
						isSwipe =true;
						Debug.Log ("right");
					}
				}
				if(swipeDistVertical > minSwipeDistY) 
				{
					float swipeValueY = Mathf.Sign(touch.position.y - startPos.y);
					if(swipeValueY > 0 && isSwipe) {
						isTouch=false;
						isSwipe =true;
						Debug.Log ("Up");
					}else if(swipeValueY < 0 && isSwipe) {
						isTouch=false;
						isSwipe =true;
						ActionDownSwipe();
						Debug.Log ("down");
					}
				}
				break;

			case TouchPhase.Stationary:
				isJump = true;
				break;

			case TouchPhase.Ended:
			case TouchPhase.Canceled:
				isTouch=false;
				isSwipe = false;
				break;

			}



		}
	}
}
