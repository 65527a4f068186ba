/*
 * Drives the player character's reactions to 2D collisions and triggers, and its Animator. Objects
 * tagged "Die" or "tone" end the game through MainGame, and "Die" also requests an ad and plays
 * the death animation. Bananas are destroyed and counted in both MainGame and the slider. Other
 * scripts set flags here, and Update turns them into timed effects: the banana counter shrinks
 * back after 0.4 seconds, and the duck animation runs for about one second.
 */
using UnityEngine;
using UnityEngine.UI;

public class Players : MonoBehaviour 
{
	private Animator anim;
	public GameObject PanelGameOver;
	public static Players Instan_players;
	private bool isdie;
	private bool scaletext;
	private bool isdown;
	private bool touchpplay;
	private float timecounttext;
	private float timedown;
	public void Start ()
	{
		anim = GetComponent <Animator> ();
		if(Instan_players == null)
		{
			Instan_players = this;
		}
	}
	public void OnCollisionEnter2D(Collision2D collision)
	{
		if (collision.gameObject.tag == "Die") 
		{
			MainGame.Instan_mainGame.Showadsbool ();
			KoongDieanimation ();
			PanelGameOver.SetActive (true);
			MainGame.Instan_mainGame.diegame ();
		}
		// Landing returns to the run animation only while alive; isdie is set by diegame through
		// CheckIsdieGame.
		if (collision.gameObject.tag == "ground"&&isdie==false) 
		{
			anim.SetTrigger ("Run");
		}
		if (collision.gameObject.tag == "tone") 
		{
			MainGame.Instan_mainGame.diegame ();
			PanelGameOver.SetActive (true);
		}
	}
	public void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.tag=="Bananas")
		{
			Destroy (other.gameObject);
			MainGame.Instan_mainGame.BananaFoodcall ();
			SliderManger.intanslider.bananaslidercount ();
		}
		if(other.gameObject.tag=="BananasBoss")
		{
			Destroy (other.gameObject);
			MainGame.Instan_mainGame.BananaFoodBoss ();
			SliderManger.intanslider.bananasliderbooscount ();
		}
		if (other.gameObject.tag == "Die") 
		{
			MainGame.Instan_mainGame.Showadsbool ();
			PanelGameOver.SetActive (true);
			MainGame.Instan_mainGame.diegame ();
			KoongDieanimation ();
		}
	}
	public void IdoAnim()
	{
		anim.SetTrigger ("ido");
	}
	public void KoongAnimationBeginGame()
	{
		anim.SetTrigger ("Koongbegin");
	}
	public void KoongDieanimation()
	{
		anim.SetTrigger ("KoongDie");
	}
	public void KoongStaticAnimation()
	{
		anim.SetTrigger ("KoongStatic");
	}
	public void KoongdownAnimation()
	{
		isdown = true;
	}
	public void CheckIsdieGame()
	{
		isdie = true;
	}
	public void Scaletextcheck()
	{
		scaletext = true;
	}
	void Update()
	{
		if(scaletext==true)
		{
			timecounttext += Time.deltaTime;
			if (timecounttext > 0.4f)
			{
				MainGame.Instan_mainGame.ScaleText ();
				timecounttext = 0;
				scaletext = false;
			}
		}
		// The duck plays only after play has started. Its trigger is set again every frame of that
		// second, and then "Run" ends it.
		if(isdown==true&&touchpplay==true)
		{
			timedown += Time.deltaTime;
			anim.SetTrigger ("koongdown");
			if(timedown>1)
			{
				anim.SetTrigger ("Run");
				timedown = 0;
				isdown = false;
			}
			
		}
	}
	public void playgamebegin()
	{
		touchpplay = true;
	}
}
