/*
 * Drives the splash and title scenes through the test host. The tests cover sign-in, totals read
 * from PlayerPrefs, swiping the TV between channels, tapping to zoom and load, the lamp and jar,
 * the start button, the game services buttons, and the music player that outlives scene loads.
 * Tests load scenes by name, advance time with Run or Step, and then read component fields, bone
 * textures and PlayerPrefs keys. Several waits are split around a boundary, such as 2.9 then 0.2
 * seconds, so one assert sees the scene before a timed change and the next sees it after.
 */
using Prime31;
using SmoothMoves;
using UnityEngine;
using Xunit;

public class TitleTests : GameTest
{
	[Fact]
	public void SplashTriesSilentSignInThenLoadsTheTitle()
	{
		Host.Load("splash");
		Assert.True(PlayGameServices.isSignedIn());
		// The title replaces the splash somewhere between 2.9 and 3.1 seconds in.
		Host.Run(2.9f);
		Assert.Equal("splash", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("blocksTitle", Application.loadedLevelName);
	}

	[Fact]
	public void TitleTotalsSumTheChannelsAndSaveOnlyAHigherSum()
	{
		// Points sum to 1500 + 700 = 2200, which is written to allTimePoints. Brains sum to 40 + 5
		// = 45, which mostBrainsEver holds. That sum is below the stored 90, so allTimeBrains
		// keeps 90.
		PlayerPrefs.SetInt("chan01totalPoints", 1500);
		PlayerPrefs.SetInt("chan02totalPoints", 700);
		PlayerPrefs.SetInt("chan01totalBrains", 40);
		PlayerPrefs.SetInt("chan03totalBrains", 5);
		PlayerPrefs.SetInt("allTimeBrains", 90);
		Host.Load("blocksTitle");
		Host.Step(0.05f);
		Assert.Equal(2200, PlayerPrefs.GetInt("allTimePoints"));
		Assert.Equal(90, PlayerPrefs.GetInt("allTimeBrains"));
		Assert.Equal(45, Camera.main.GetComponent<titleScreenTotals>().mostBrainsEver);
		Assert.Equal(2200, Find("titleIMG").GetComponent<loadLevel>().pointTotals);

		// 2200 points open channel 2 (2000 required).
		GameObject tv = Find("titleIMG");
		// The first left swipe turns the TV on at channel 1 and the second moves to channel 2.
		// Channel 2 is open because 2200 reaches the 2000 required, so no notAvailable object
		// appears and lvlToLoad names it.
		Host.Swipe(tv, -100);
		Host.Run(0.2f);
		Host.Swipe(tv, -100);
		Host.Run(0.2f);
		Assert.Null(Find("notAvailable"));
		Assert.Equal("chan02", tv.GetComponent<loadLevel>().lvlToLoad);
	}

	[Fact]
	public void SwipesTurnTheTvOnAndStepChannelsWrappingBothWays()
	{
		Host.Load("blocksTitle");
		Host.Step(0.05f);
		GameObject tv = Find("titleIMG");
		loadLevel control = tv.GetComponent<loadLevel>();
		// A 30-unit swipe is too short to count, so the TV stays off.
		Host.Swipe(tv, 30);
		Host.Run(0.2f);
		Assert.False(control.TVon);
		// A press during the static frame, when the TV cannot be clicked, is no swipe on release.
		Host.Swipe(tv, 100);
		Vector2 point = new Vector2(Screen.width / 2 + 50, Screen.height / 2);
		Host.Press(tv, point);
		Host.Run(0.2f);
		Host.Release(point);
		Host.Run(0.2f);
		// The 100-unit swipe turned the TV on at channel 1, saved the swiped key and moved the red
		// light to that channel's x.
		Assert.Equal(1, control.channel);
		Assert.True(PlayerPrefs.HasKey("swiped"));
		Assert.Equal(-1.551f, Find("redLight").transform.position.x);

		// A right swipe steps down and wraps from 1 to 4. A left swipe steps up and wraps from 4
		// to 1, then moves on to 2. Channels 4 and 2 show different not-available messages.
		Host.Swipe(tv, 100);
		Host.Run(0.2f);
		Assert.Equal(4, control.channel);
		Assert.Equal(-0.853f, Find("redLight").transform.position.x);
		Assert.Equal("Channel Not Available\nComing Soon...", Text(Find("notAvailableText")));
		Host.Swipe(tv, -100);
		Host.Run(0.2f);
		Assert.Equal(1, control.channel);
		Host.Swipe(tv, -100);
		Host.Run(0.2f);
		Assert.Equal(2, control.channel);
		Assert.Equal(-1.32f, Find("redLight").transform.position.x);
		Assert.Equal("Channel Not Available\n2000 Points Required", Text(Find("notAvailableText")));

		// A locked channel loads nothing.
		Host.Tap(tv);
		// Three seconds is longer than the zoom and load take in the next test, so the title still
		// being loaded shows the tap on a locked channel was ignored.
		Host.Run(3);
		Assert.Equal("blocksTitle", Application.loadedLevelName);
		Assert.False(Camera.main.GetComponent<titleCamera>().zoomingToTV);
	}

	[Fact]
	public void TapOnAnOpenChannelZoomsToTheTvAndLoadsIt()
	{
		Host.Load("blocksTitle");
		// Six seconds lets the opening camera zoom settle near size 5 before the TV is used.
		Host.Run(6);
		titleCamera zoom = Camera.main.GetComponent<titleCamera>();
		Assert.False(zoom.zooming);
		Assert.True(Camera.main.orthographicSize > 4.99f);

		GameObject tv = Find("titleIMG");
		Host.Swipe(tv, -100);
		Host.Run(0.2f);
		Host.Tap(tv);
		// After the tap, the camera is zooming toward the TV by 1.4 s with no loading animation
		// yet. By 1.6 s the animation shows and the super camera is enabled. The channel scene
		// replaces the title between 2.4 and 2.6 s.
		Host.Run(1.4f);
		Assert.True(zoom.zoomingToTV);
		Assert.True(Camera.main.orthographicSize < 4.9f);
		Assert.True(Camera.main.transform.position.x < -0.1f);
		Assert.Null(Find("loadingAni"));
		Host.Run(0.2f);
		Assert.NotNull(Find("loadingAni"));
		Assert.True(Find("Super Camera").GetComponent<Camera>().enabled);
		Host.Run(0.8f);
		Assert.Equal("blocksTitle", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("chan01", Application.loadedLevelName);
	}

	[Fact]
	public void LampDropsTheJarThenTogglesAndCountsPulls()
	{
		// With 100 brains saved, the jar later shows its full textures. The first tap, while the
		// jar is still hidden, leaves the count at 18, so two later pulls reach 20 and unlock the
		// lamp achievement.
		PlayerPrefs.SetInt("chan01totalBrains", 100);
		PlayerPrefs.SetInt("lampPulls", 18);
		Host.Load("blocksTitle");
		GameObject lamp = Find("lamp");
		BoneAnimation shelves = Find("shelves").GetComponent<BoneAnimation>();
		BoneAnimation tv = Find("TV").GetComponent<BoneAnimation>();
		Host.Run(1.9f);
		Assert.True(shelves.bones["Jar"].hidden);
		Host.Tap(lamp);
		Assert.Equal(18, PlayerPrefs.GetInt("lampPulls"));
		Host.Run(0.2f);
		Assert.False(shelves.bones["Jar"].hidden);
		Assert.True(Find("shelves").GetComponent<Animation>().IsPlaying("DropIn"));
		Host.Run(1);
		Assert.True(Find("jarDust").GetComponent<ParticleSystem>().isPlaying);
		Assert.Contains("jarThunk", Find("jarThunk").GetComponent<AudioSource>().played);
		Assert.Equal("TVstatic1Lit", tv.bones["TVStatic"].texture);

		// Each later tap toggles the light. Off swaps in the unlit sprite and textures and a white
		// zombie tint, and on swaps in the lit ones and yellow. The achievement unlocks only on
		// the second toggle, at 20 pulls.
		Host.Tap(lamp);
		Assert.Equal("titleIMG", Find("titleIMG").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Null(Find("lampLight"));
		Assert.Equal("brainJarFull", shelves.bones["Jar"].texture);
		Assert.Equal("TVstatic1", tv.bones["TVStatic"].texture);
		Assert.Equal(Color.white, tv.bones["Zombie1"].color);
		Assert.Empty(PlayGameServices.unlocked);
		Host.Tap(lamp);
		Assert.Equal("titleIMGlit", Find("titleIMG").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("brainJarFullLit", shelves.bones["Jar"].texture);
		Assert.Equal(Color.yellow, tv.bones["Zombie1"].color);
		Assert.Equal(20, PlayerPrefs.GetInt("lampPulls"));
		Assert.Equal(new[] { "YOUR_LAMP_ACHIEVEMENT_ID" }, PlayGameServices.unlocked);

		// Without the swiped key, the swipe tutorial shows up one second after the last pull.
		Host.Run(1);
		Assert.NotNull(Find("swipeTutorial"));
	}

	[Fact]
	public void TutorialStaysAwayOnceThePlayerHasSwiped()
	{
		PlayerPrefs.SetInt("swiped", 1);
		Host.Load("blocksTitle");
		// With no brains saved, the jar shows its empty lit texture.
		Host.Run(4.2f);
		Assert.Null(Find("swipeTutorial"));
		Assert.Equal("brainJarEmptyLit", Find("shelves").GetComponent<BoneAnimation>().bones["Jar"].texture);
	}

	[Fact]
	public void StartButtonLoadsLevelOneUntilItWasPlayedThenTheMainMenu()
	{
		// Empty scenes give the start button's two targets something to load.
		Host.AddScene("blocksLevel1", () => { });
		Host.AddScene("blocksMainMenu", () => { });
		foreach (bool played in new[] { false, true })
		{
			// Setting the key, even to 0, is enough to send start to the main menu instead of
			// level 1.
			if (played) PlayerPrefs.SetInt("blocksLevel1", 0);
			Host.Load("blocksTitle");
			// The start button is built by hand with a collider at the origin. A touch at screen
			// position (0, 0) misses and keeps the title, while one at the screen centre loads the
			// target.
			GameObject start = new GameObject("startButton");
			start.AddComponent<BoxCollider>();
			start.AddComponent<blocksStart>();
			Host.Step(0.05f);
			Host.Touch(new Vector2(0, 0));
			Host.Step(0.05f);
			Assert.Equal("blocksTitle", Application.loadedLevelName);
			Host.Touch(new Vector2(Screen.width / 2, Screen.height / 2));
			Host.Step(0.05f);
			Assert.Equal(played ? "blocksMainMenu" : "blocksLevel1", Application.loadedLevelName);
		}
	}

	[Fact]
	public void AchievementAndLeaderboardButtonsSignInAndShow()
	{
		Host.Load("blocksTitle");
		// Tapping achievements signs in and shows only achievements. Leaderboards show only after
		// their own button is tapped.
		Host.Tap(Find("achievementsButton"));
		Assert.True(PlayGameServices.isSignedIn());
		Assert.True(PlayGameServices.achievementsShown);
		Assert.False(PlayGameServices.leaderboardsShown);
		Host.Tap(Find("leaderboardButton"));
		Assert.True(PlayGameServices.leaderboardsShown);
	}

	[Fact]
	public void OneTitleAndChannelPlayerSurvivesUntilALevelLoads()
	{
		Host.Load("blocksTitle");
		// The same player object survives the channel load, switching its clip and playing, and it
		// stays the only object with its tag. Loading a level destroys it, which is checked
		// through Unity's null comparison.
		GameObject player = Find("titleAndChannelMusic");
		Assert.Equal("titleTheme", player.GetComponent<AudioSource>().clip.name);
		Host.Load("chan01");
		Host.Step(0.05f);
		Assert.Single(GameObject.FindGameObjectsWithTag("titleAndChannelMusic"));
		Assert.NotNull(player);
		Assert.Equal("channelTheme", player.GetComponent<AudioSource>().clip.name);
		Assert.True(player.GetComponent<AudioSource>().isPlaying);
		Host.Load("chan01lvl01");
		Host.Step(0.05f);
		Assert.True(player == null);
	}
}
