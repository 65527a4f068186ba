/*
 * xUnit tests that play the game through Start.Do commands and check the returned status lines,
 * MainGame fields, positions and PlayerPrefs. The constructor boots a new scene on a random temp
 * prefs file and Dispose deletes that file. Engine, PlayerPrefs, Input, Time and AudioListener are
 * static, so parallel runs are turned off and tests that change Time.deltaTime or
 * AudioListener.pause set them back. Frames last 0.02 s, so "wait 1" is about 50 frames, and the
 * ranges in the asserts absorb float drift.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test is a new start of the game on its own PlayerPrefs file, played with the start's commands.
public class JobTests : System.IDisposable
{
	/// <summary>
	/// This is the line the Admob class adds to Engine.Events when it shows a loaded interstitial:
	/// "ad " followed by its interstitial id.
	/// </summary>
	const string Ad = "ad YOUR_ADMOB_INTERSTITIAL_ID";
	/// <summary>
	/// No file exists at a fresh random path, so PlayerPrefs.Load starts each test with no keys.
	/// </summary>
	readonly string prefs = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

	/// <summary>
	/// Boot ends with one frame, so every active behaviour's Start has already run when the test
	/// body begins.
	/// </summary>
	public JobTests() => Start.Boot(prefs);
	public void Dispose() => File.Delete(prefs);

	/// <summary>
	/// This is read again on each use because a restart builds a new MainGame and replaces the
	/// instance.
	/// </summary>
	static MainGame Game => MainGame.Instan_mainGame;
	static Vector3 Player => Game.Charecters.transform.position;
	static GameObject Live(string name) => Engine.Scene.First(o => o.name == name);
	// Runs the commands; returns the last one's line.
	static string Do(params string[] commands) => commands.Aggregate("", (line, command) => Start.Do(command));
	// Play, the camera reaches the player, a tap, and the run has begun.
	static string Run() => Do("play", "wait 2", "tap", "wait 1.1");
	// Each fruit comes from a new map piece, loaded by the camera touching "Instan".
	static string Eat(int fruit) => Do(Enumerable.Repeat(new[] { "touch MainCamera Instan", "touch Koong Banana" }, fruit).SelectMany(c => c).ToArray());

	/// <summary>
	/// Before play the camera stays at x 0; play swaps the panels, triggers the bird and lets the
	/// camera move.
	/// </summary>
	[Fact]
	public void PlayButtonSwapsThePanelsWakesBirdAndChaserAndLetsTheCameraMove()
	{
		Do("wait 1");
		Assert.Equal(0, Camera.main.transform.position.x);
		string play = Do("play");
		// Line lists shown objects in a fixed order, so this prefix means the menus, exit panel
		// and prompt are hidden and the chaser is shown.
		Assert.StartsWith("[PanelMainGame,Chaser", play);
		// "Bird Bird" is Animator.SetTrigger's record: the object name, then the trigger name.
		Assert.Contains("Bird Bird", play);
		Do("wait 0.5");
		Assert.True(Camera.main.transform.position.x > 0);
	}

	[Fact]
	public void CameraPansToThePlayerShowsThePromptThenFollowsOnX()
	{
		Do("play", "wait 1");
		Assert.InRange(Camera.main.transform.position.x, 1.4f, 1.6f);
		Assert.DoesNotContain("ImageTouchToPlay", Start.Line());
		Assert.Contains("ImageTouchToPlay", Do("wait 1"));
		// After two seconds the camera rests exactly on the player's start, x 2.5.
		Assert.Equal(new Vector3(2.5f, 0, -10), Camera.main.transform.position);
		Do("tap", "wait 1.1", "hold 0.5");
		Assert.True(Player.y > 1);
		// While running, the camera takes only the player's x and keeps y 0 and z -10.
		Assert.Equal(new Vector3(Player.x, 0, -10), Camera.main.transform.position);
	}

	[Fact]
	public void TapStartsTheRunAboutASecondAfterThePromptAndClearsTheStartArea()
	{
		// A tap before the prompt appears does not start the run.
		Assert.DoesNotContain("Koongbegin", Do("play", "tap"));
		string tap = Do("wait 2", "tap");
		Assert.Contains("Koong Koongbegin, sound begin", tap);
		Assert.DoesNotContain("ImageTouchToPlay", tap);
		Do("wait 0.5");
		// The player is still at x 2.5 half a second after the tap and has moved by 1.1 s.
		Assert.Equal(2.5f, Player.x);
		Assert.DoesNotContain("sound begin", Do("tap"));
		Do("wait 0.6");
		Assert.True(Player.x > 2.5f);
		Do("wait 3.6");
		Assert.True(Game.gamebigin1 != null);
		Do("wait 0.3");
		// Here == uses Object's operator, so objects removed by Destroy at the end of a frame
		// compare equal to null.
		Assert.True(Game.gamebigin1 == null && Game.gamebein2 == null && Game.gamebegin3 == null);
	}

	[Fact]
	public void RunMovesAtCharXSpeedsUpScoresAndTheChaserGains()
	{
		Run();
		float x = Player.x, chaser = Game.BananaEnemy.transform.position.x;
		Do("wait 1");
		Assert.InRange(Player.x - x, 2.9f, 3.1f);
		Assert.InRange(Game.BananaEnemy.transform.position.x - chaser, 3.3f, 3.5f);
		// The score text is the distance from the start x of 2.5, as default float text.
		Assert.Equal(string.Empty + (Player.x - 2.5f), Game.Scoresisplainggame.text);
		Do("wait 2");
		Assert.Equal(3.1f, Game.CharX, 3);
		// Frames of 0.01 s keep both speeds per second.
		Time.deltaTime = 0.01f;
		x = Player.x;
		chaser = Game.BananaEnemy.transform.position.x;
		Do("wait 1");
		// Restoring the frame length before the asserts leaves it at 0.02 s for later tests even
		// when an assert fails.
		Time.deltaTime = Time.fixedDeltaTime;
		Assert.InRange(Player.x - x, 3.0f, 3.2f);
		Assert.InRange(Game.BananaEnemy.transform.position.x - chaser, 3.4f, 3.6f);
	}

	[Fact]
	public void HoldingDuringPlayRaisesTheCharacterAtSpeedY()
	{
		Run();
		float y = Player.y;
		Assert.Contains("Koong ido", Do("hold 0.5"));
		// SpeedY 4 for half a second gives a rise of about 2.
		Assert.InRange(Player.y - y, 1.9f, 2.2f);
	}

	[Fact]
	public void FruitCountsOneOrThreeEnlargesTheTextAndPlaysTheEatSound()
	{
		Run();
		GameObject banana = Live("Banana");
		string eat = Do("touch Koong Banana");
		// The banana compares equal to null because Destroy takes effect at the end of that
		// command's frame.
		Assert.True(banana == null);
		Assert.Contains("fruit 1 meter 1", eat);
		Assert.Contains("sound eat", eat);
		Assert.Equal(2, Game.textBanana.transform.localScale.x);
		Do("wait 0.3");
		Assert.Equal(2, Game.textBanana.transform.localScale.x);
		Do("wait 0.2");
		Assert.Equal(1, Game.textBanana.transform.localScale.x);
		// The boss fruit adds 3, so 1 becomes 4.
		Assert.Contains("fruit 4 meter 4", Do("touch Koong BananaBoss"));
	}

	[Fact]
	public void MeterShowsNumbersUpToNineThenFullEvenFromABossFruitAtSeven()
	{
		Run();
		Assert.Contains("meter 7", Eat(7));
		// Adding 3 to 7 gives 10, and the meter shows Full rather than 10.
		Assert.Contains("fruit 10 meter Full", Do("touch Koong BananaBoss"));
		Assert.Contains("fruit 11 meter Full", Eat(1));
	}

	[Fact]
	public void DashNeedsANineMeterAndALongRightSwipeAndLastsAboutASecond()
	{
		Run();
		Eat(8);
		Assert.DoesNotContain("KoongStatic", Do("swipe right"));
		Assert.Contains("meter 9", Eat(1));
		// Start.Swipe is called directly so no further frame runs; a 319-pixel swipe is too short,
		// while Do's swipe moves 640 pixels.
		Start.Swipe(Screen.width / 6 - 1, 0);
		Assert.DoesNotContain("KoongStatic", Start.Line());
		Rigidbody2D body = Game.Charecters.GetComponent<Rigidbody2D>();
		float x = Player.x;
		string dash = Do("swipe right");
		Assert.Contains("Koong KoongStatic", dash);
		Assert.Contains("meter 0", dash);
		Assert.Equal(RigidbodyConstraints2D.FreezePositionY, body.constraints);
		Do("wait 0.5");
		// The dash covers 4.8 to 5.5 units in half a second, against about 1.5 when running.
		Assert.InRange(Player.x - x, 4.8f, 5.5f);
		Do("wait 0.6");
		Assert.Equal(RigidbodyConstraints2D.FreezeRotation, body.constraints);
		x = Player.x;
		Assert.DoesNotContain("KoongStatic", Do("wait 1"));
		Assert.InRange(Player.x - x, 2.9f, 3.3f);
	}

	[Fact]
	public void DownSwipeDucksForAboutASecondThenRuns()
	{
		Run();
		Assert.Contains("Koong koongdown", Do("swipe down"));
		Assert.DoesNotContain("Koong Run", Do("wait 0.8"));
		Assert.Contains("Koong Run", Do("wait 0.3"));
	}

	[Fact]
	public void DieShowsTheGameOverWithAdAndScoreAndSavesABeatenHighScore()
	{
		Run();
		Assert.Contains("Koong Run", Do("touch Koong Ground"));
		string die = Do("touch Koong Chaser");
		Assert.StartsWith("[PanelMainGame,PanelGameOver,ImageNewHighScore", die);
		// Events keeps the order of first appearance: the begin sound, the die trigger, then the
		// ad.
		Assert.Contains("sound begin, Koong KoongDie, " + Ad, die);
		Assert.Equal(Game.Scoresisplainggame.text, Game.showScoreendgame.text);
		Assert.Equal(Game.showScoreendgame.text, Game.HightScore.text);
		// The saved SaveScoreGame value equals Game.core.
		Assert.Equal(Game.core, PlayerPrefs.GetFloat("SaveScoreGame"));
		Assert.DoesNotContain("sound begin", Do("touch Koong Chaser"));
		Assert.DoesNotContain("Run", Do("touch Koong Ground"));
	}

	[Fact]
	public void ToneEndsTheRunWithoutAdOrDieAnimationAndALowerScoreKeepsTheHighScore()
	{
		PlayerPrefs.SetFloat("SaveScoreGame", 1000);
		Run();
		string tone = Do("touch Koong Rock");
		// The chaser stays shown and ImageNewHighScore does not appear, because 1000 is not
		// beaten.
		Assert.StartsWith("[PanelMainGame,PanelGameOver,Chaser", tone);
		Assert.Contains("high 1000", tone);
		Assert.Contains("sound begin", tone);
		Assert.DoesNotContain("KoongDie", tone);
		Assert.DoesNotContain(Ad, tone + Do("wait 1"));
		Assert.Equal(1000, PlayerPrefs.GetFloat("SaveScoreGame"));
	}

	[Fact]
	public void FruitTotalCountsUpAfterALossAndIsSavedAtOnceWithNoFruit()
	{
		PlayerPrefs.SetInt("SaveBananasPlayer", 10);
		Run();
		// The total still reads 10 at the moment of loss, then counts up to 13 (10 + 3).
		Assert.Contains("total 10", Do("touch Koong BananaBoss", "touch Koong Chaser"));
		Do("wait 1.3");
		Assert.InRange(int.Parse(Game.showbanana.text), 11, 12);
		Assert.Contains("ButtonReturn", Do("wait 1"));
		Assert.Equal("13", Game.showbanana.text);
		Assert.Equal(13, PlayerPrefs.GetInt("SaveBananasPlayer"));
		Do("restart");
		Run();
		// With no fruit eaten, the return button appears within 1.1 s and the total stays at 13.
		Do("touch Koong Chaser", "wait 1.1");
		Assert.True(Game.imagerReturngame.activeSelf);
		Assert.Equal("13", Game.showbanana.text);
	}

	[Fact]
	public void InterstitialLoadedAtStartShowsOnceAfterALoss()
	{
		Assert.DoesNotContain(Ad, Run());
		Assert.Contains(Ad, Do("touch Koong Chaser"));
		Assert.DoesNotContain(Ad, Do("wait 1"));
	}

	[Fact]
	public void EscapeTogglesTheExitPanelBeforePlayDuringPlayAndAfterALoss()
	{
		// "escape 0.1" holds the key for about six frames, but GetKeyDown is true only in the
		// first, so the panel toggles once.
		Assert.StartsWith("[PanelExit", Do("escape 0.1"));
		Assert.StartsWith("[PanelMenus", Do("escape"));
		Do("play");
		Assert.StartsWith("[PanelMainGame,PanelExit", Do("escape"));
		Assert.StartsWith("[PanelMainGame,Chaser", Do("escape"));
		Run();
		float x = Player.x;
		Assert.StartsWith("[PanelMainGame,PanelExit", Do("escape", "wait 0.5"));
		// The player does not move while the exit panel is shown.
		Assert.Equal(x, Player.x);
		Assert.StartsWith("[PanelMainGame,Chaser", Do("escape", "wait 0.1"));
		Assert.True(Player.x > x);
		Do("touch Koong Chaser");
		Assert.StartsWith("[PanelMainGame,PanelExit,Chaser", Do("escape"));
		Assert.StartsWith("[PanelMainGame,PanelGameOver", Do("escape"));
	}

	[Fact]
	public void ExitQuitsRateOpensTheStoreAndRestartHandsTheStaticsToTheNewScene()
	{
		Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.runner", Do("rate"));
		Run();
		Do("wait 2", "touch Koong Chaser");
		string high = Game.HightScore.text;
		MainGame game = Game;
		Assert.StartsWith("[PanelMenus", Do("restart"));
		// The old MainGame compares equal to null because Engine.Load destroys the previous
		// scene's objects.
		Assert.True(game == null);
		Assert.Same(Live("GameManager").GetComponent<MainGame>(), Game);
		Assert.Same(Live("Koong").GetComponent<Players>(), Players.Instan_players);
		Run();
		// The high score carries over to the new scene.
		Assert.Contains("high " + high, Do("touch Koong Chaser"));
		Assert.Contains("quit", Do("exit"));
		Assert.True(Engine.quit);
	}

	[Fact]
	public void SoundButtonMutesAndTheChoiceSurvivesRestartAndANewStart()
	{
		Assert.Equal(4, PlayerPrefs.GetInt("Android"));
		Do("sound");
		Assert.True(AudioListener.pause);
		Assert.Equal(2, PlayerPrefs.GetInt("Android"));
		Assert.Equal("SoundOff", Start.Find<Image>().sprite.name);
		// While muted, PlayOneShot records nothing, so "sound begin" is missing.
		Assert.DoesNotContain("sound begin", Do("restart", "play", "wait 2", "tap"));
		AudioListener.pause = false;
		// Boot reloads PlayerPrefs from the file, so a muted start here shows the choice was saved
		// to disk.
		Start.Boot(prefs);
		Assert.True(AudioListener.pause);
		Assert.Equal("SoundOff", Start.Find<Image>().sprite.name);
		Do("sound");
		Assert.False(AudioListener.pause);
		Assert.Equal("SoundOn", Start.Find<Image>().sprite.name);
	}

	[Fact]
	public void BackgroundTakesOneOfItsSpritesScaledToTheCameraView()
	{
		SpriteRenderer background = Start.Find<BackgroundScale>().GetComponent<SpriteRenderer>();
		Assert.Contains(background.sprite, Start.Find<BackgroundScale>().backgroundgame);
		// The camera's orthographicSize of 5 gives a view 10 units high; at 1920 by 1080 the width
		// is about 17.78.
		Assert.Equal(10f, background.bounds.size.y, 3);
		Assert.Equal(10f * Screen.width / Screen.height, background.bounds.size.x, 3);
		Assert.True(Enumerable.Range(0, 20).Select(i => { Start.Boot(prefs); return Start.Find<SpriteRenderer>().sprite; }).Distinct().Count() > 1);
	}

	[Fact]
	public void MapPiecesAreCopiedAtPosBeganAndDestroymapClearsThem()
	{
		// Right after boot, one map clone already exists, copied at posBegan.
		GameObject first = Assert.Single(Engine.Scene, o => o.name.EndsWith("(Clone)"));
		Assert.Matches(@"^Map[1-5]\(Clone\)$", first.name);
		Assert.Equal(new Vector3(Game.posBegan.transform.position.x, -1, 0), first.transform.position);
		Run();
		float x = Game.posBegan.transform.position.x;
		// The camera touching Instan copies the next piece at posBegan's current x.
		Do("touch MainCamera Instan");
		GameObject second = Engine.Scene.Last(o => o.name.EndsWith("(Clone)"));
		Assert.NotSame(first, second);
		Assert.Equal(x, second.transform.position.x);
		GameObject banana = Engine.Scene.First(o => o.name == "Banana" && o.transform.parent == first.transform);
		// Do matches objects by name or tag, so the clone's name works here; destroying it also
		// drops its children, such as the banana.
		Do("touch DestroyMap " + first.name);
		Assert.True(first == null && banana == null && second != null);
	}

	[Fact]
	public void StoneSlidesLeftAndPigRunsRightFromCameraContactUntilThePlayer()
	{
		// Prefabs are out of Engine.Scene, so Live finds the Stone and Pig of the first clone.
		GameObject stone = Live("Stone"), pig = Live("Pig");
		float s = stone.transform.position.x, p = pig.transform.position.x;
		Do("wait 1");
		Assert.True(stone.GetComponent<Rigidbody2D>().isKinematic);
		Assert.Equal(s, stone.transform.position.x);
		Do("touch MainCamera Stone");
		Assert.Contains("sound pig", Do("touch MainCamera Pig"));
		Do("wait 1");
		Assert.False(stone.GetComponent<Rigidbody2D>().isKinematic);
		Assert.InRange(s - stone.transform.position.x, 2, 2.2f);
		Assert.InRange(pig.transform.position.x - p, 1.5f, 1.6f);
		Do("touch Koong Stone", "touch Koong Pig");
		s = stone.transform.position.x;
		p = pig.transform.position.x;
		Do("wait 0.5");
		Assert.True(stone.GetComponent<Rigidbody2D>().isKinematic);
		// After touching Koong, both stop where they are.
		Assert.Equal(new[] { s, p }, new[] { stone.transform.position.x, pig.transform.position.x });
	}

	[Fact]
	public void DecorationsSpinGiaoWakesOnTheCameraAndRainFallsOnSomeStarts()
	{
		Anima fan = Start.Find<Anima>();
		Anima1 wheel = Start.Find<Anima1>();
		EnemyFollowAnime chaser = Game.BananaEnemy.GetComponent<EnemyFollowAnime>();
		float f = fan.p, w = wheel.p;
		Do("play");
		float c = chaser.p;
		Do("wait 1");
		Assert.InRange(fan.p - f, 50, 53);
		Assert.InRange(wheel.p - w, 50 * wheel.speed, 53 * wheel.speed);
		Assert.InRange(c - chaser.p, 100, 104);
		// The fan's rotation is built from p as its z angle.
		Assert.Equal(Quaternion.Euler(0, 0, fan.p), fan.transform.rotation);
		Assert.DoesNotContain("Giao", Do("touch Koong Giao"));
		Assert.Contains("Giao Giao", Do("touch MainCamera Giao"));
		// Over 40 boots, Rain should start shown on some and hidden on others.
		Assert.True(Enumerable.Range(0, 40).Select(i => { Start.Boot(prefs); return Game.Rain.activeSelf; }).Distinct().Count() == 2);
	}
}
