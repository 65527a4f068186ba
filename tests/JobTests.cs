using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test is a new start of the game on its own PlayerPrefs file, played with the start's commands.
public class JobTests : System.IDisposable
{
	const string Ad = "ad YOUR_ADMOB_INTERSTITIAL_ID";
	readonly string prefs = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

	public JobTests() => Start.Boot(prefs);
	public void Dispose() => File.Delete(prefs);

	static MainGame Game => MainGame.Instan_mainGame;
	static Vector3 Player => Game.Charecters.transform.position;
	static GameObject Live(string name) => Engine.Scene.First(o => o.name == name);
	// Runs the commands; returns the last one's line.
	static string Do(params string[] commands) => commands.Aggregate("", (line, command) => Start.Do(command));
	// Play, the camera reaches the player, a tap, and the run has begun.
	static string Run() => Do("play", "wait 2", "tap", "wait 1.1");
	// Each fruit comes from a new map piece, loaded by the camera touching "Instan".
	static string Eat(int fruit) => Do(Enumerable.Repeat(new[] { "touch MainCamera Instan", "touch Koong Banana" }, fruit).SelectMany(c => c).ToArray());

	[Fact]
	public void PlayButtonSwapsThePanelsWakesBirdAndChaserAndLetsTheCameraMove()
	{
		Do("wait 1");
		Assert.Equal(0, Camera.main.transform.position.x);
		string play = Do("play");
		Assert.StartsWith("[PanelMainGame,Chaser", play);
		Assert.Contains("Bird Bird", play);
		Do("wait 0.5");
		Assert.True(Camera.main.transform.position.x > 0);
	}
}
