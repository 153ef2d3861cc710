// Starts the game as the engine does and plays one session through its scenes as a player would,
// printing what each step showed. Every printed value is read from the game's own objects, its
// saved settings or a plugin stand-in's state.
using System;
using System.Linq;
using Prime31;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Prefixes the text with "&gt; " and folds line breaks into " | ", so a multi-line GUIText
	/// prints as one line.
	/// </summary>
	static void Show(string what) { Console.WriteLine("> " + what.Replace("\n", " | ")); }

	/// <summary>
	/// Reads a scene object's GUIText by name; if Find returns null, the member access throws and
	/// the run stops.
	/// </summary>
	static string Text(string name) { return GameObject.Find(name).GetComponent<GUIText>().text; }

	/// <summary>
	/// FindChild looks only under the given parent, so a name that repeats under other parents,
	/// such as each tile's "highScore", resolves to this parent's own child.
	/// </summary>
	static string Child(GameObject parent, string name) { return parent.transform.FindChild(name).GetComponent<GUIText>().text; }

	/// <summary>
	/// Returns 0 when Host logged no errors during the session and 1 otherwise, so the exit code
	/// reports the result.
	/// </summary>
	public static int Main()
	{
		Host.Reset();
		Scenes.Register();
		// Index 0 is "splash", the first scene Scenes.Register adds, so Register has to run before
		// this Load.
		Host.Load(0);
		Host.Step(0.05f);
		Show("splash: a silent sign-in was tried, signed in: " + PlayGameServices.isSignedIn());
		// Scenes.Splash sets secTilLoad to 3 and levelToLoad to "blocksTitle", so 3.1 s runs just
		// past that delay.
		Host.Run(3.1f);
		Show("3 s later the splash gave way to " + Application.loadedLevelName);

		GameObject tv = GameObject.Find("titleIMG");
		loadLevel control = tv.GetComponent<loadLevel>();
		// A 120-unit drag exceeds the swipeLength of 50 that Scenes.Title gives loadLevel; the
		// sign sets the direction, which the later swipe back reverses.
		Host.Swipe(tv, -120);
		Host.Run(0.3f);
		Show("swipe: the TV is on at channel " + control.channel + ", \"swiped\" saved: " + PlayerPrefs.HasKey("swiped"));
		Host.Swipe(tv, -120);
		Host.Run(0.3f);
		Show("swipe: channel " + control.channel + " shows \"" + Text("notAvailableText") + "\"");
		Host.Swipe(tv, 120);
		Host.Run(0.3f);
		Show("swipe back: channel " + control.channel + ", locked sign shown: " + (GameObject.Find("notAvailable") != null));
		Host.Tap(tv);
		// 2.8 s outlasts the 2 s zoom that Scenes.Title gives titleCamera.
		Host.Run(2.8f);
		Show("tap on the TV: the camera zoomed in and " + Application.loadedLevelName + " loaded");

		// The path follows Scenes.Channel, where each entry is named by its two-digit number and
		// holds frame, then tile.
		GameObject tile = GameObject.Find("01").transform.FindChild("frame").FindChild("tile").gameObject;
		Host.Tap(tile);
		Host.Step(0.05f);
		Show("tap on tile 01: \"" + Child(tile, "highScore") + "\"");
		Host.Tap(tile);
		Host.Run(1.1f);
		// "levelMusic(Clone)" is the name an instantiated copy of the levelMusic prefab receives.
		Show("second tap: " + Application.loadedLevelName + " loaded, level music playing: " + GameObject.Find("levelMusic(Clone)").GetComponent<AudioSource>().isPlaying);

		Host.Step(0.05f);
		// chan01lvl01 is built from Scenes.Layout(0), which lists three Zombie and three Brain
		// templates; their prefabs carry the badBlock and goodBlock tags.
		GameObject[] zombies = GameObject.FindGameObjectsWithTag("badBlock");
		Show(zombies.Length + " zombies and " + GameObject.FindGameObjectsWithTag("goodBlock").Length + " brains spawned");
		// The array is taken before any tap, so zombies removed by a tap do not change the loop.
		foreach (GameObject zombie in zombies)
		{
			Host.Tap(zombie);
			Host.Run(0.3f);
			Show("tap on a zombie: score " + Text("pointCount"));
		}
		Host.Tap(GameObject.FindGameObjectsWithTag("goodBlock")[0]);
		Host.Run(0.3f);
		Show("tap on a brain: score " + Text("pointCount") + ", life3 shown: " + (GameObject.Find("life3") != null));
		Host.Run(2.5f);
		GameObject tally = GameObject.Find("tallyMenu");
		Show("the tally shows \"" + Child(tally, "levelText") + "\", score " + Child(tally, "finalScore") + ", \"" + Child(tally, "highestScore") + "\"");
		Show("lives revealed: " + new[] { "finalLife1", "finalLife2", "finalLife3" }.Count(n => GameObject.Find(n) != null));
		Show("saved: best lives " + PlayerPrefs.GetInt("chan01lvl01") + ", high score " + PlayerPrefs.GetInt("chan01lvl01score") + ", chan01lvl02 unlocked: " + PlayerPrefs.HasKey("chan01lvl02"));

		// chan01lvl02 uses Layout(1) and, since 2 % 3 == 2, a rocket driven by rBlock.
		Host.Tap(tally.transform.FindChild("next").gameObject);
		Host.Run(1.1f);
		Show("next: " + Application.loadedLevelName + " loaded");
		GameObject pauseButton = GameObject.Find("pauseButton");
		Host.Tap(pauseButton);
		Host.Step(0.05f);
		GameObject pauseMenu = GameObject.Find("pauseMenu");
		Show("pause: the menu reads \"" + Child(pauseMenu, "levelText") + "\", time scale " + Time.timeScale + ", music volume " + GameObject.Find("levelMusic(Clone)").GetComponent<AudioSource>().volume);
		Host.Tap(pauseMenu.transform.FindChild("soundButton").gameObject);
		// "On" is printed when no soundSetting key has been saved.
		Show("sound button: soundSetting " + PlayerPrefs.GetString("soundSetting", "On"));
		// The pause button toggles: this tap resumes, and the next one pauses again so the menu's
		// buttons can be found.
		Host.Tap(pauseButton);
		Host.Step(0.05f);
		Show("resume: time scale " + Time.timeScale + ", menu open: " + (GameObject.Find("pauseMenu") != null));
		Host.Tap(pauseButton);
		Host.Step(0.05f);
		// menuButton is a child of pauseMenu, so it is looked up only while the pause menu is
		// open.
		Host.Tap(GameObject.Find("menuButton"));
		Host.Run(1.1f);
		Show("menu button: " + Application.loadedLevelName + " loaded; channel points " + Text("channelTotals") + ", brains " + Text("brainsText"));

		Show("Play Games: progress " + string.Join(", ", PlayGameServices.progress.Select(p => p.Key + "=" + p.Value)) +
			"; unlocked " + PlayGameServices.unlocked.Count + "; scores " + string.Join(", ", PlayGameServices.scores.Select(s => s.Key + "=" + string.Join("/", s.Value))));
		Show(Host.errors.Count + " errors logged");
		return Host.errors.Count == 0 ? 0 : 1;
	}
}
