using System.Globalization;
using System.Linq;
using UnityEngine;

// The start: does the engine's part for scene "MainMenu" and plays the commands read from standard
// input, one a line, printing after each one line of what a player would see.
Start.Boot(System.Environment.GetEnvironmentVariable("RUNNER_PREFS") ?? "playerprefs.txt");
System.Console.WriteLine(Start.Line());
for (string command; !Engine.quit && (command = System.Console.ReadLine()) != null;)
{
	System.Console.WriteLine(Start.Do(command));
}

public static class Start
{
	public static void Boot(string prefsFile)
	{
		Engine.Scenes["MainMenu"] = MainMenu.Build;
		Engine.Boot(prefsFile, "MainMenu");
		Engine.Frame();
	}

	// Runs one command and the frames it takes; returns the line to print.
	public static string Do(string command)
	{
		string[] words = command.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
		MainGame game = MainGame.Instan_mainGame;
		float seconds = 0;
		bool timed = words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds);
		switch (timed ? words[0] : string.Join(" ", words))
		{
			case "play": game.IsGamePlays(); break;
			case "sound": Find<SoundManger>().SoundManager(); break;
			case "restart": game.ReloadGame(); break;
			case "rate": game.rateGame(); break;
			case "exit": game.ExitGame(); break;
			case "escape":
				for (float t = 0; t <= seconds; t += Time.deltaTime)
				{
					Input.escape = true;
					Engine.Frame();
				}
				break;
			case "tap": Press(TouchPhase.Began, 0, 0); break;
			case "hold":
				Press(TouchPhase.Began, 0, 0);
				for (float t = 0; t < seconds; t += Time.deltaTime)
				{
					Press(TouchPhase.Stationary, 0, 0);
				}
				break;
			case "swipe right": Swipe(Screen.width / 3f, 0); return Line();
			case "swipe left": Swipe(-Screen.width / 3f, 0); return Line();
			case "swipe up": Swipe(0, Screen.height / 3f); return Line();
			case "swipe down": Swipe(0, -Screen.height / 3f); return Line();
			case "wait": Wait(seconds); return Line();
			default:
				if (words.Length != 3 || words[0] != "touch")
				{
					return "unknown command: " + command;
				}
				GameObject[] pair = words.Skip(1).Select(name => Engine.Scene.FirstOrDefault(o => o.activeInHierarchy && (o.name == name || o.tag == name))).ToArray();
				if (pair.Contains(null))
				{
					return "no live object named or tagged " + words[pair[0] == null ? 1 : 2];
				}
				Engine.Contact(pair[0], pair[1]);
				break;
		}
		// A press ends with its release; every command takes at least one frame.
		if (words[0] == "tap" || words[0] == "hold")
		{
			Press(TouchPhase.Ended, 0, 0);
		}
		Engine.Frame();
		return Line();
	}

	// A touch from the middle of the screen moving by (dx, dy) pixels.
	public static void Swipe(float dx, float dy)
	{
		Press(TouchPhase.Began, 0, 0);
		Press(TouchPhase.Moved, dx, dy);
		Press(TouchPhase.Ended, dx, dy);
	}
	static void Wait(float seconds)
	{
		for (float t = 0; t < seconds; t += Time.deltaTime)
		{
			Engine.Frame();
		}
	}
	static void Press(TouchPhase phase, float dx, float dy)
	{
		Input.touches = new[] { new Touch { phase = phase, position = new Vector2(Screen.width / 2f + dx, Screen.height / 2f + dy) } };
		Engine.Frame();
	}
	public static T Find<T>() => Engine.Scene.Select(o => o.GetComponent<T>()).First(c => c != null);

	// The panels and images shown, the texts, where the player and the camera are, and what was
	// triggered, heard or opened since the last line.
	public static string Line()
	{
		MainGame game = MainGame.Instan_mainGame;
		string shown = string.Join(",", new[] { game.PanelMenus, game.PanelMainGame, game.PanelExit, game.ImageTochToplay, game.panelgameover, game.imagerGameNewHightScore, game.imagerReturngame, game.BananaEnemy, game.Rain }.Where(o => o.activeInHierarchy).Select(o => o.name));
		Vector3 player = game.Charecters.transform.position, camera = Camera.main.transform.position;
		string line = $"[{shown}] score {game.Scoresisplainggame.text} fruit {game.textBanana.text} meter {Find<SliderManger>().textslider.text} high {game.HightScore.text} total {game.showbanana.text}"
			+ $" player {player.x:0.00},{player.y:0.00} camera {camera.x:0.00},{camera.y:0.00} | {string.Join(", ", Engine.Events.Distinct())}";
		Engine.Events.Clear();
		return line;
	}
}
