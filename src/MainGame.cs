/*
 * Central game controller that the other scripts reach through the static Instan_mainGame. Start
 * prepares ads, saved keys, optional rain and the first map, and keeps the character kinematic.
 * Update steps through a chain of flags: a tap while the prompt is shown plays the start
 * animation, and one second later play begins. From then on, holding the button lifts the
 * character while CharactersisPlay moves it right, speeds it up and runs the slider-powered dash.
 * A death reported from Players shows the score, saves the high score and counts up the banana
 * total.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainGame : MonoBehaviour 
{
	public GameObject PanelMenus;
	public GameObject PanelMainGame;
	public GameObject PanelExit;
	public GameObject Charecters;
	public GameObject ImageTochToplay;
	public GameObject [] randommap = new GameObject[5];
	public GameObject _indexMap;
	public GameObject posBegan;
	public GameObject Rain;
	public GameObject panelgameover;
	public GameObject imagerGameNewHightScore;
	public GameObject imagerReturngame;
	public GameObject gamebigin1;
	public GameObject gamebein2;
	public GameObject gamebegin3;
	public GameObject detroymap;
	private bool IsPlays;
	private bool ispanelExit;
	private bool IstouchPlay;
	private bool isdie;
	private bool isplaygame;
	private bool isholdTouch;
	private bool touchtoplay;
	private bool timecoundanimation;
	private bool touchbegin;
	private bool rellytoplay;
	private bool checkpanelgameover;
	private bool isaudiodie;
	private bool checkaudiodie;
	private bool showbanaanimation;
	private bool counttime;
	private bool Fastmove;
	private bool movenomals;
	private bool Sliderfull;
	private bool dembanana;
	private bool timepaneldie;
	private bool checktimepeneldie;
	private bool pressbuttonplay;
	private bool audioplayonshotbegingame;
	private bool ads;
	private bool destroybegin;
	private bool destroymap;
	public static MainGame Instan_mainGame;
	private Rigidbody2D RigCharacter;
	public Text Scoresisplainggame;
	public Text HightScore;
	public Text showScoreendgame;
	public Text textBanana;
	public Text showbanana;
	private int Score;
	private int BananaFood;
	private int Index;
	private int randomRanin;
	private int countbanana;
	public float CharX;
	public float SpeedY;
	public float time;
	public float core;
	public float FastSpeed;
	private float timeanimation;
	private float timecountbanana;
	private float timepaneldiecount;
	private float timespeed;
	private float timefast;
	private float timedestroy;
	private float timedestroymap;
	private string SaveScore = "SaveScoreGame";
	private string banana = "SaveBananasPlayer";
	public GameObject BananaEnemy;
	private AudioSource Audiogame;
	public AudioClip EatAudio;
	public AudioClip audiobegin;
	public AudioClip pigaudio;
	private bool isJump;
	private bool isSwipe;
	private bool isTouch;
    private bool jumping = true;

    void Start () 
	{
		// An interstitial is loaded up front so that Showads, called every frame after a death,
		// has one to display.
		admob.Admob.Instance().initAdmob( "YOUR_ADMOB_BANNER_ID", "YOUR_ADMOB_INTERSTITIAL_ID");
		admob.Admob.Instance().loadInterstitial();
		ScoreandBananaBegin ();
		Audiogame = GetComponent<AudioSource> ();
		// Random.Range with int bounds excludes the maximum, so randomRanin is 0 or 1 and rain is
		// turned on about half the time.
		randomRanin = Random.Range (0, 2);
		if (randomRanin == 1) 
		{
			Rain.SetActive (true);
		}
		// Only the first instance registers itself; the other scripts call into this one through
		// this static field.
		if(Instan_mainGame == null)
		{
			Instan_mainGame = this;
		}
		RigCharacter = Charecters.GetComponent<Rigidbody2D> ();
		// The character stays kinematic, unmoved by physics, until CharactersisPlay first moves
		// it.
		RigCharacter.isKinematic = true;
		LoadMap ();
	}
	void Update()
	{
		ShowBananaAnimation ();
		BackGame ();
		if(ads==true)
		{
			Showads ();
		}
		if(Input.GetMouseButtonDown(0))
		{
			// touchtoplay is set by Imagertouchs once the camera reaches the player, so taps
			// before then do nothing here.
			if (touchtoplay == true) 
			{
				touchbegin = true;
				Players.Instan_players.KoongAnimationBeginGame ();
				if (audioplayonshotbegingame == false) 
				{
					Audiogame.clip = audiobegin;
					Audiogame.PlayOneShot (audiobegin);
					audioplayonshotbegingame = true;
				}
			}

		} 
		if (touchbegin == true) 
		{
			ImageTochToplay.SetActive (false);
			destroybegin = true;
			if (timecoundanimation == false) 
			{
				timeanimation += Time.deltaTime;
				
			} 
			// After more than one second of the start animation, play begins. IstouchPlay is not
			// cleared afterwards, so the block below runs every frame from then on.
			if (timeanimation > 1) 
			{
				IstouchPlay = true;
				touchtoplay = false;
				touchbegin = false;
			}
		}
		if (IstouchPlay == true) 
		{
			Players.Instan_players.playgamebegin ();
			CharactersisPlay ();
			isplaygame = true;
		}
		// jumping is false during a dash, so holding the button cannot lift the character then.
		if (isplaygame == true && jumping) 
		{
			if (Input.GetMouseButton (0)) 
			{
				isholdTouch = true;
				time += Time.deltaTime;
				if (time > 0)
				{
					Players.Instan_players.IdoAnim ();
					// Each held frame lifts the character by SpeedY*deltaTime; with SpeedY 5 at 60
					// fps that is about 0.083 units per frame.
					Charecters.transform.position = new Vector3 (Charecters.transform.position.x, Charecters.transform.position.y + SpeedY * Time.deltaTime, Charecters.transform.position.z);
				}
			}
			if (Input.GetMouseButtonUp (0)) 
			{
				time = 0;
				isholdTouch = false;
			}
		}
		if (destroybegin == true) 
		{
			timedestroy += Time.deltaTime;
			// The three opening pieces are destroyed five seconds after the start tap.
			if (timedestroy > 5) 
			{
				Destroy (gamebigin1);
				Destroy (gamebein2);
				Destroy (gamebegin3);
				destroybegin = false;
			}
		}
	}
	public void IsGamePlays()
	{
		birdScripts.BirdInstans.MoveBird ();
		PanelMenus.SetActive (false);
		PanelMainGame.SetActive (true);
		IsPlays = true;
		BananaEnemy.SetActive (true);
		pressbuttonplay = true;
	}
	public bool ReturnIsPlayGames()
	{
		return IsPlays;
	}
	public void ExitGame()
	{
		Application.Quit();
	}
	public void rateGame()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.runner");
	}
	/// <summary>
	/// Escape toggles the exit panel. On opening, the menu is hidden, and after the camera has
	/// reached the player the game-over panel is hidden too, with checkpanelgameover pausing
	/// CharactersisPlay. On closing, the menu returns only if play was never pressed, and the
	/// game-over panel returns only if the player has died.
	/// </summary>
	void BackGame()
	{
		if(Input.GetKeyDown("escape"))
		{
			if(ispanelExit==false)
			{
				if(rellytoplay==false)
				{			
					PanelExit.SetActive(true);
					PanelMenus.SetActive(false);
					ispanelExit = true;
				}
				if(rellytoplay==true)
				{
					PanelExit.SetActive(true);
					PanelMenus.SetActive(false);	
					panelgameover.SetActive (false);
					checkpanelgameover = true;
					ispanelExit = true;
				}

			}
			else
			{
				if(rellytoplay==false)
				{
					if(pressbuttonplay==false)
					{			
						PanelExit.SetActive(false);
						PanelMenus.SetActive(true);
						isdie = false;
						ispanelExit = false;
					}
					else 
					{
						PanelExit.SetActive(false);
						PanelMenus.SetActive(false);
						isdie = false;
						ispanelExit = false;
					}
				}
				if(rellytoplay==true)
				{
					if(isdie==true)
					{
						PanelExit.SetActive(false);
						PanelMenus.SetActive(false);
						panelgameover.SetActive (true);
						checkpanelgameover = false;
						ispanelExit = false;
					}

					else
					{
						PanelExit.SetActive(false);
						PanelMenus.SetActive(false);
						panelgameover.SetActive (false);
						checkpanelgameover = false;
						ispanelExit = false;
					}
				}
			}
		}
	}
	/// <summary>
	/// Called every frame once play begins. It does nothing while dead, or while the exit panel is
	/// open after the camera reached the player.
	/// </summary>
	void CharactersisPlay()
	{
		if (isdie == false&&checkpanelgameover==false) 
		{			
			timespeed += Time.deltaTime;
			// Every three seconds the run speed grows by 0.1; for example, CharX 3 becomes 3.1,
			// then 3.2 at six seconds.
			if (timespeed > 3) 
			{
				CharX += 0.1f;
				timespeed = 0;
			}
			if (movenomals == false) 
			{
				RigCharacter.isKinematic = false;
				Charecters.transform.Translate (Vector3.right * CharX * Time.deltaTime, Space.World);
			}
			// The dash needs a full slider, which SliderManger reports each frame at 9 or more,
			// and a right swipe that set Fastmove while full. It resets the slider, freezes Y
			// movement and adds FastSpeed to the speed for just over one second.
			if (Sliderfull == true && Fastmove == true) 
			{
				movenomals = true;
                jumping = false;
                SliderManger.intanslider.reloadSilder ();
				Players.Instan_players.KoongStaticAnimation ();
				RigCharacter.constraints = RigidbodyConstraints2D.FreezePositionY;
				Charecters.transform.Translate (Vector3.right * (CharX+FastSpeed) * Time.deltaTime, Space.World);
				timefast += Time.deltaTime;
				if (timefast > 1) 
				{
					Fastmove = false;
					movenomals = false;
					Sliderfull = false;
					RigCharacter.isKinematic = false;
					jumping = true;
                    // Replacing the constraints with FreezeRotation removes the Y freeze set when
                    // the dash started.
                    RigCharacter.constraints = RigidbodyConstraints2D.FreezeRotation;
					timefast = 0;
				}
			}

			// The banana enemy moves 0.4 units per second faster than the character's normal run.
			BananaEnemy.transform.position = new Vector3 (BananaEnemy.transform.position.x + (CharX + 0.4f) * Time.deltaTime, BananaEnemy.transform.position.y, BananaEnemy.transform.position.z);
			// The score is the character's X minus 2.5, shown unrounded.
			core = Charecters.transform.position.x-2.5f;
			Scoresisplainggame.text = string.Empty + core;
		}
	}
	public void ShowTextGame()
	{
		showScoreendgame.text = string.Empty + core;
		// The stored best always exists, because ScoreandBananaBegin creates it as 0.
		if(core> PlayerPrefs.GetFloat(SaveScore))
		{
			PlayerPrefs.SetFloat(SaveScore, core);
			PlayerPrefs.Save();
			shownewimagerhightScoregame ();
			HightScore.text = string.Empty + PlayerPrefs.GetFloat(SaveScore);
		}else
		{
			HightScore.text = string.Empty + PlayerPrefs.GetFloat(SaveScore);
		}
	}
	public void Imagertouchs()
	{
		ImageTochToplay.SetActive (true);
		touchtoplay = true;
	}
	/// <summary>
	/// Players can call this more than once for one death; checkaudiodie keeps the sound to a
	/// single play until the scene reloads.
	/// </summary>
	public void diegame()
	{
		isdie = true;
		ShowTextGame ();
		// Starts the banana count-up in ShowBananaAnimation.
		showbanaanimation = true;
		Players.Instan_players.CheckIsdieGame ();
		isaudiodie = true;
		if (isaudiodie == true && checkaudiodie == false) 
		{
			Audiogame.clip = audiobegin;
			Audiogame.PlayOneShot (audiobegin);
			checkaudiodie = true;
		}
	}
	public void ReloadGame()
	{
		// Reloading the scene by name resets every flag and counter in this component.
		UnityEngine.SceneManagement.SceneManager.LoadScene ("MainMenu");
	}
	public void LoadMap ()
	{
		Index = Random.Range (0, randommap.Length);
		_indexMap = randommap [Index];
		// The map is placed at posBegan's X but keeps the prefab's own Y and Z.
		Instantiate (_indexMap, new Vector3 (posBegan.transform.position.x, _indexMap.transform.position.y,_indexMap.transform.position.z), Quaternion.identity);
	}
	public void BananaFoodcall()
	{
		// Each banana adds one to the run total and enlarges the counter; Players shrinks it back
		// through ScaleText after 0.4 seconds.
		BananaFood++;
		textBanana.transform.localScale = new Vector3 (2,2, 2);
		textBanana.text = string.Empty + BananaFood; 
		Audiogame.clip = EatAudio;
		Audiogame.PlayOneShot (EatAudio);
		Players.Instan_players.Scaletextcheck ();
	}
	public void ScaleText()
	{
		textBanana.transform.localScale = new Vector3 (1, 1, 1);
	}
	public void BananaFoodBoss()
	{
		// A boss banana counts as three.
		BananaFood+=3;
		textBanana.transform.localScale = new Vector3 (2,2, 2);
		textBanana.text = string.Empty + BananaFood;
		Audiogame.clip = EatAudio;
		Audiogame.PlayOneShot (EatAudio);
		Players.Instan_players.Scaletextcheck ();
	}
	/// <summary>
	/// Called by MainCamera when it reaches the player; after this, Escape also hides the game-over
	/// panel.
	/// </summary>
	public void Rtunrellttoplay()
	{
		rellytoplay = true;
	}
	/// <summary>
	/// Creates both saved keys with zero so that later reads find a value.
	/// </summary>
	void ScoreandBananaBegin()
	{
		if (PlayerPrefs.HasKey (SaveScore) == false) 
		{
			PlayerPrefs.SetFloat (SaveScore, 0);
			PlayerPrefs.Save ();
		}
		if (PlayerPrefs.HasKey (banana) == false) 
		{
			PlayerPrefs.SetInt (banana, 0);
			PlayerPrefs.Save ();
		}
	}
	void shownewimagerhightScoregame()
	{
		imagerGameNewHightScore.SetActive (true);
	}
	/// <summary>
	/// After a death, shows the saved banana total, waits one second, then adds one every 0.1
	/// seconds until the count reaches the saved total plus this run's BananaFood. It then saves
	/// that sum, shows the return button and stops. For example, a saved 12 and 3 eaten shows 12,
	/// then 13, 14 and 15, and stores 15. With none eaten, the sum matches on the first frame and
	/// the count finishes at once.
	/// </summary>
	void ShowBananaAnimation()
	{
		if(showbanaanimation==true)
		{
			if (counttime == false) 
			{
				countbanana =PlayerPrefs.GetInt (banana);
				showbanana.transform.localScale = new Vector3 (1.5f,1.5f, 1.5f);
				showbanana.text = string.Empty + countbanana;
				counttime = true;
			}
			if (timepaneldie == false) 
			{
				timepaneldiecount += Time.deltaTime;
				if (timepaneldiecount > 1) 
				{
					checktimepeneldie = true;
					timepaneldie = true;
				}
			}
			if (checktimepeneldie == true) 
			{
				timecountbanana += Time.deltaTime;
				if (timecountbanana > 0.1f && dembanana == false) 
				{
					countbanana++;
					showbanana.transform.localScale = new Vector3 (2,2, 2);
					showbanana.text = string.Empty + countbanana;
					timecountbanana = 0;
				}
				if (countbanana == PlayerPrefs.GetInt (banana) + BananaFood) 
				{
					countbanana = BananaFood + PlayerPrefs.GetInt (banana);
					PlayerPrefs.SetInt(banana,countbanana);
					PlayerPrefs.Save ();
					showbanana.transform.localScale = new Vector3 (1,1, 1);
					showbanana.text = string.Empty + PlayerPrefs.GetInt (banana);
					dembanana = true;
					imagerReturngame.SetActive (true);
					showbanaanimation = false;
				}
			}
		}
	}
	/// <summary>
	/// SliderManger calls this every frame while the slider holds 9 or more; only the end of a dash
	/// clears the flag.
	/// </summary>
	public void getBoolSlider()
	{
		Sliderfull = true;
	}
	/// <summary>
	/// A right swipe arms the dash only while the slider is full.
	/// </summary>
	public void setboolwipes()
	{
		if(Sliderfull==false)
		{
			Fastmove = false;
		}
		else
		{
			Fastmove = true; 
		}
	}
	/// <summary>
	/// Update calls this every frame once a death has set ads.
	/// </summary>
	public void Showads()
	{
		admob.Admob.Instance().showInterstitial();
	}
	public void Showadsbool()
	{
		ads = true;
	}
	public void Soundpig()
	{
		Audiogame.clip = pigaudio;
		Audiogame.PlayOneShot (pigaudio);
	}
}
