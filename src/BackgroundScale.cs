/*
 * Picks a random background sprite on start and stretches the object so the sprite fills the view
 * of the orthographic main camera.
 */
using UnityEngine;

public class BackgroundScale : MonoBehaviour 
{
	public Sprite [] backgroundgame = new Sprite[4];
	private GameObject backgroundplaygame;
	private int _indexGround;
	private SpriteRenderer Sp;
	public float Speed;
	public static BackgroundScale IntanScale;
	void Start () 
	{
		if(IntanScale == null)
		{
			IntanScale = this;
		}
		Sp = GetComponent<SpriteRenderer> ();
		_indexGround = Random.Range (0,backgroundgame.Length);
		Sp.sprite = backgroundgame [_indexGround];
		Vector3 tempScale = transform.localScale;
		float height = Sp.bounds.size.y;   
		float widht = Sp.bounds.size.x;         

		float worldScreenHeigth = Camera.main.orthographicSize * 2f;
		// World width follows the screen aspect: with orthographicSize 5 on a 1920×1080 screen,
		// the height is 10 and the width is 10/1080*1920 ≈ 17.8.
		float worldScreenWidth = worldScreenHeigth / Screen.height * Screen.width;

		transform.localScale = new Vector3 (worldScreenWidth, worldScreenHeigth,transform.position.z);

		tempScale.y = worldScreenHeigth / height;
		tempScale.x = worldScreenWidth / widht;
		// The sprite bounds were read before any rescale, so each ratio is taken against the
		// sprite's starting size. This assignment replaces the scale set just above.
		transform.localScale = tempScale;
	}
}
