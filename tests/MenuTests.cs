/*
 * Exercises the in-level pause menu and the end-of-level tally menu through a simulated host. Each
 * test enters a level, taps objects by name, advances time, and then checks audio volumes, time
 * scale, saved PlayerPrefs settings and which scene is loaded. Music and Icons look up their scene
 * objects again on every read, so they follow whichever level is loaded at that moment.
 * PlayerPrefs settings are written before EnterLevel, and the level shows their effect once
 * loaded.
 */
using System.Linq;
using SmoothMoves;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// Looked up on every read rather than cached, so it resolves against the level loaded at that
	/// moment.
	/// </summary>
	static AudioSource Music { get { return Find("levelMusic(Clone)").GetComponent<AudioSource>(); } }

	static BoneAnimation Icons { get { return Find("pauseMenu").GetComponent<BoneAnimation>(); } }

	/// <summary>
	/// One short step after the tap lets the menu appear before callers look it up. Calling Pause
	/// again while paused closes the menu, as the first test shows.
	/// </summary>
	static void Pause()
	{
		Host.Tap(Find("pauseButton"));
		Host.Step(0.05f);
	}

	// Taps every zombie and waits for the tally.
	static GameObject ClearLevel()
	{
		// Taps every object tagged badBlock and then runs nine seconds, giving the level time to
		// show its tally. The result is null if no tally menu exists by then.
		foreach (GameObject zombie in GameObject.FindGameObjectsWithTag("badBlock")) Host.Tap(zombie);
		Host.Run(9);
		return Find("tallyMenu");
	}

	[Fact]
	public void PauseMutesAndStopsTimeUntilTheSecondTap()
	{
		EnterLevel(3);
		// Collected before pausing so the same blocks are checked on pause and again on resume.
		GameObject[] fading = GameObject.FindGameObjectsWithTag("fadingBlock");
		Pause();
		Assert.Equal("menuTap", Find("pauseButton").GetComponent<AudioSource>().played.Last());
		Assert.All(fading, f => Assert.Equal(0, f.GetComponent<AudioSource>().volume));
		// Paused music is lowered to 0.35 rather than silenced, and it is back at 1 after the
		// second tap.
		Assert.Equal(0.35f, Music.volume);
		Assert.Equal("Channel 01 Level 03", Text(Child(Find("pauseMenu"), "levelText")));
		// Time scale is checked as near zero rather than exactly zero.
		Assert.True(Time.timeScale < 0.001f);
		Pause();
		Assert.All(fading, f => Assert.Equal(1, f.GetComponent<AudioSource>().volume));
		Assert.Equal(1, Music.volume);
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Find("pauseMenu"));

		// With both settings off, pausing must not play the tap sound or raise the music. Resuming
		// must also leave the fading blocks at volume 0 instead of restoring 1.
		PlayerPrefs.SetString("musicSetting", "Off");
		PlayerPrefs.SetString("soundSetting", "Off");
		EnterLevel(3);
		Assert.Equal(0, Music.volume);
		Pause();
		Assert.Empty(Find("pauseButton").GetComponent<AudioSource>().played);
		Assert.Equal(0, Music.volume);
		Pause();
		Assert.Equal(0, Music.volume);
		Assert.All(GameObject.FindGameObjectsWithTag("fadingBlock"), f => Assert.Equal(0, f.GetComponent<AudioSource>().volume));

		PlayerPrefs.SetString("soundSetting", "On");
		EnterLevel(1);
		// Once the level is cleared and the tally shows, the pause button no longer opens a menu
		// or stops time.
		ClearLevel();
		Pause();
		Assert.Null(Find("pauseMenu"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ToggleButtonsFlipTheirIconSettingAndSaveIt()
	{
		// Vibration starts Off, so the first vibration tap turns it on and fires exactly one
		// vibration. Turning it off again adds none, and the count stays at 1.
		PlayerPrefs.SetString("vibrationSetting", "Off");
		EnterLevel(1);
		blockGameRules rules = Camera.main.GetComponent<blockGameRules>();
		Pause();
		GameObject menu = Find("pauseMenu");
		Assert.Equal("UI_vibrateButtonICONoff", Icons.bones["VibrateButton"].texture);
		Assert.Equal("UI_soundButtonICON", Icons.bones["SoundButton"].texture);

		Host.Tap(Child(menu, "soundButton"));
		Assert.False(rules.audioEnabled);
		Assert.Equal("UI_soundButtonICONoff", Icons.bones["SoundButton"].texture);
		Assert.Equal("Off", PlayerPrefs.GetString("soundSetting"));
		Host.Tap(Child(menu, "soundButton"));
		Assert.True(rules.audioEnabled);
		Assert.Equal("UI_soundButtonICON", Icons.bones["SoundButton"].texture);
		Assert.Equal("On", PlayerPrefs.GetString("soundSetting"));
		// Turning sound back on plays a sample on the camera's source, checked through the last
		// played clip name.
		Assert.Equal("zDeath", Camera.main.GetComponent<AudioSource>().played.Last());

		Host.Tap(Child(menu, "musicButton"));
		Assert.Equal(0, Music.volume);
		Assert.Equal("UI_musicButtonICONoff", Icons.bones["MusicButton"].texture);
		Assert.Equal("Off", PlayerPrefs.GetString("musicSetting"));
		Host.Tap(Child(menu, "musicButton"));
		// Music returns to the paused level of 0.35, not to full volume, because the menu is still
		// open.
		Assert.Equal(0.35f, Music.volume);
		Assert.Equal("On", PlayerPrefs.GetString("musicSetting"));

		Host.Tap(Child(menu, "vibrationButton"));
		Assert.Equal(1, Host.vibrations);
		Assert.True(rules.vibrateEnabled);
		Assert.Equal("UI_vibrateButtonICON", Icons.bones["VibrateButton"].texture);
		Assert.Equal("On", PlayerPrefs.GetString("vibrationSetting"));
		Host.Tap(Child(menu, "vibrationButton"));
		Assert.False(rules.vibrateEnabled);
		Assert.Equal("Off", PlayerPrefs.GetString("vibrationSetting"));
		Assert.Equal(1, Host.vibrations);
	}

	[Fact]
	public void MenuButtonGoesToTheChannelRetryRestartsWithFullMusic()
	{
		EnterLevel(1);
		Pause();
		Host.Tap(Find("menuButton"));
		Assert.Equal(1, Time.timeScale);
		Assert.NotNull(Find("loadingAni"));
		// Runs a little past one second so the delayed scene change has happened.
		Host.Run(1.05f);
		Assert.Equal("chan01", Application.loadedLevelName);

		EnterLevel(1);
		GameObject oldRules = Camera.main.gameObject;
		Pause();
		Host.Tap(Find("retryButton"));
		// Retry flags the old rules as restarting. After the load, the old camera object is gone
		// and music is at full volume, so the pause lowering does not carry over.
		Assert.True(oldRules.GetComponent<blockGameRules>().restartingLevel);
		Host.Run(1.05f);
		// Unity's overloaded == reports a destroyed object as null, which Assert.Null would not
		// detect.
		Assert.True(oldRules == null);
		Assert.Equal("chan01lvl01", Application.loadedLevelName);
		Assert.Equal(1, Music.volume);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void TallyButtonsRetryQuitAndGoOn()
	{
		// Each pass clears level 1 and taps one tally button. Right after clearing, level 2's
		// saved value still reads 0. Retry reloads the same level, quit goes to the channel scene,
		// and next goes to level 2.
		foreach (string button in new[] { "retry", "quit", "next" })
		{
			EnterLevel(1);
			GameObject tally = ClearLevel();
			Assert.Equal(0, PlayerPrefs.GetInt("chan01lvl02"));
			Host.Tap(Child(tally, button));
			Assert.Equal("menuTap", Child(tally, button).GetComponent<AudioSource>().played.Last());
			Assert.NotNull(Find("loadingAni"));
			Host.Run(1.05f);
			Assert.Equal(button == "retry" ? "chan01lvl01" : button == "quit" ? "chan01" : "chan01lvl02", Application.loadedLevelName);
		}
		// Next on level 36 returns to the channel scene instead of loading a following level.
		EnterLevel(36);
		Host.Tap(Child(ClearLevel(), "next"));
		Host.Run(1.05f);
		Assert.Equal("chan01", Application.loadedLevelName);
	}
}
