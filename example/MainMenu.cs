/*
 * Builds the "MainMenu" scene in code: a camera with a DestroyMap child, a background, the player
 * Koong on its ground, a bird, the UI canvas panels, and a GameManager whose MainGame fields are
 * wired to all of these. Obj, Body, Label and Blank make plain objects, colliders, zeroed texts
 * and sized sprites. Piece builds five map pieces and takes each out of the scene, so they only
 * serve as originals for Instantiate. Every GameObject adds itself to Engine.Scene when
 * constructed, so Build is meant to run from Engine.Load, which first destroys the previous scene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene "MainMenu" built in code, as the editor would have laid it out. Art is blank placeholders.
/// </summary>
public static class MainMenu
{
	/// <summary>
	/// Creation order is also the order of Engine.Scene, so Engine.Frame starts and updates
	/// behaviours in this order, and Camera.main and Start.Find return the first match in it.
	/// </summary>
	public static void Build()
	{
		// The MainCamera tag is what Camera.main looks for; z -10 places the camera in front of
		// the scene at z 0.
		GameObject camera = Obj("Main Camera", tag: "MainCamera");
		camera.transform.localPosition = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		Body(camera, true);
		// As a child at local x -12, DestroyMap keeps 12 units behind the camera wherever it
		// moves; the tests touch it with a map clone to clear that clone.
		Body(Obj("DestroyMap", camera, x: -12), true).AddComponent<Destroymap>();

		GameObject background = Obj("Background");
		background.AddComponent<SpriteRenderer>();
		background.AddComponent<BackgroundScale>().backgroundgame = new[] { Blank("Day", 8, 4), Blank("Dusk", 8, 4), Blank("Night", 16, 8), Blank("Forest", 4, 2) };

		// Koong starts at x 2.5, which is where the tests expect the camera to settle; its
		// collider is not a trigger, so contacts with the Ground become OnCollisionEnter2D.
		GameObject koong = Body(Obj("Koong", tag: "Player", x: 2.5f), false);
		koong.AddComponent<Rigidbody2D>();
		koong.AddComponent<Animator>();
		Players players = koong.AddComponent<Players>();
		camera.AddComponent<MainCamera>().Players = koong.transform;
		Body(Obj("Ground", tag: "ground", y: -4), false);

		GameObject bird = Obj("Bird", x: 6, y: 3);
		bird.AddComponent<Animator>();
		bird.AddComponent<birdScripts>();

		GameObject canvas = Obj("Canvas");
		GameObject menus = Obj("PanelMenus", canvas);
		GameObject sound = Obj("SoundButton", menus);
		SoundManger soundManger = sound.AddComponent<SoundManger>();
		soundManger.soundbutton = sound.AddComponent<Button>();
		sound.AddComponent<Image>();
		soundManger.imagerplay = Blank("SoundOn", 1, 1);
		soundManger.imagerpause = Blank("SoundOff", 1, 1);
		// Inactive panels hide their children too, and Engine.Frame gathers only behaviours on
		// objects active in the hierarchy, so the Slider's SliderManger is neither started nor
		// updated until this panel is shown.
		GameObject main = Obj("PanelMainGame", canvas, active: false);
		GameObject meter = Obj("Slider", main);
		meter.AddComponent<Slider>();
		// The meter's text is a sibling under PanelMainGame, not a child of the Slider.
		meter.AddComponent<SliderManger>().textslider = Label("SliderText", main);
		GameObject gameover = Obj("PanelGameOver", canvas, active: false);
		players.PanelGameOver = gameover;

		GameObject manager = Obj("GameManager");
		manager.AddComponent<AudioSource>();
		manager.AddComponent<AndroidScrpits>();
		MainGame game = manager.AddComponent<MainGame>();
		game.PanelMenus = menus;
		game.PanelMainGame = main;
		game.PanelExit = Obj("PanelExit", canvas, active: false);
		game.Charecters = koong;
		game.ImageTochToplay = Obj("ImageTouchToPlay", main, active: false);
		// Range(1, 5) yields 1 to 5, giving the prefabs Map1 to Map5.
		game.randommap = Enumerable.Range(1, 5).Select(Piece).ToArray();
		// As a child of the camera, posBegan's world x is always the camera's x plus 20.
		game.posBegan = Obj("posBegan", camera, x: 20);
		game.Rain = Obj("Rain", camera, active: false);
		game.panelgameover = gameover;
		game.imagerGameNewHightScore = Obj("ImageNewHighScore", gameover, active: false);
		game.imagerReturngame = Obj("ButtonReturn", gameover, active: false);
		game.gamebigin1 = Obj("Begin1", x: 1);
		game.gamebein2 = Obj("Begin2", x: 2);
		game.gamebegin3 = Obj("Begin3", x: 3);
		game.Scoresisplainggame = Label("Score", main);
		game.textBanana = Label("Fruit", main);
		game.HightScore = Label("HighScore", gameover);
		game.showScoreendgame = Label("EndScore", gameover);
		game.showbanana = Label("FruitTotal", gameover);
		game.CharX = 3;
		game.SpeedY = 4;
		game.FastSpeed = 6;
		// The Die tag and the trigger collider make any Koong contact an OnTriggerEnter2D against
		// a Die object; the chaser starts hidden at x -3.
		game.BananaEnemy = Body(Obj("Chaser", tag: "Die", x: -3, active: false), true);
		game.BananaEnemy.AddComponent<EnemyFollowAnime>().speed = 2;
		// The clips carry only a name; AudioSource.PlayOneShot records "sound " plus that name,
		// which is what the tests look for.
		game.EatAudio = new AudioClip { name = "eat" };
		game.audiobegin = new AudioClip { name = "begin" };
		game.pigaudio = new AudioClip { name = "pig" };
	}

	// A map piece: fruit, obstacles, decorations and the "Instan" marker that calls for the next one.
	static GameObject Piece(int number)
	{
		// The piece root sits at y -1 with x 0, so a copy placed at posBegan keeps y -1.
		GameObject piece = Body(Obj("Map" + number, y: -1), true);
		Body(Obj("Banana", piece, "Bananas", 3, 1), true);
		Body(Obj("Banana", piece, "Bananas", 4, 1), true);
		Body(Obj("BananaBoss", piece, "BananasBoss", 6, 2), true);
		GameObject stone = Body(Obj("Stone", piece, "Die", 8), true);
		stone.AddComponent<Rigidbody2D>();
		stone.AddComponent<Stone>().Speed = 2;
		Body(Obj("Pig", piece, "Die", 12), true).AddComponent<Pig>().Speed = 1.5f;
		// The Rock's collider is not a trigger and its tag is "tone".
		Body(Obj("Rock", piece, "tone", 14), false);
		GameObject giao = Body(Obj("Giao", piece, x: 10, y: 3), true);
		giao.AddComponent<Animator>();
		giao.AddComponent<Giao>();
		Obj("Fan", piece, x: 5, y: 4).AddComponent<Anima>();
		// The wheel's speed is the piece number, so Map3's wheel has speed 3.
		Obj("Wheel", piece, x: 9, y: 4).AddComponent<Anima1>().speed = number;
		// Instan sits 10 units per piece number from the root: 10 in Map1, 50 in Map5.
		Body(Obj("Instan", piece, x: 10 * number), true);
		// Prefab removes the piece and its children from Engine.Scene without marking them gone,
		// so they do not compare equal to null and Engine.Copy can still clone them.
		return Engine.Prefab(piece);
	}

	/// <summary>
	/// The parent is set before the position, so x and y are local to the parent; a null parent
	/// leaves a root object whose local position is its world position.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged", float x = 0, float y = 0, bool active = true)
	{
		GameObject o = new GameObject(name) { tag = tag, activeSelf = active };
		o.transform.parent = parent?.transform;
		o.transform.localPosition = new Vector3(x, y, 0);
		return o;
	}
	/// <summary>
	/// Engine.Contact sends OnTriggerEnter2D to both sides when either collider is a trigger, else
	/// OnCollisionEnter2D.
	/// </summary>
	static GameObject Body(GameObject o, bool trigger)
	{
		o.AddComponent<Collider2D>().isTrigger = trigger;
		return o;
	}
	/// <summary>
	/// Starting at "0" means the status line shows 0 for every text before any script writes it.
	/// </summary>
	static Text Label(string name, GameObject parent)
	{
		Text label = Obj(name, parent).AddComponent<Text>();
		label.text = "0";
		return label;
	}
	static Sprite Blank(string name, float width, float height) => new Sprite { name = name, bounds = new Bounds { size = new Vector3(width, height, 0) } };
}
