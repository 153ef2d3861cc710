/*
 * Checks the channel 01 level-select scene: the level entries, the channel totals and
 * achievements, tile selection and loading, paging swipes, the back button, the light rays and the
 * level music. Progress is saved through Saved as two PlayerPrefs keys per level, one for lives
 * earned and one for the score. Each check then loads the channel and takes one short step so the
 * scene's start-up code has run. Achievement and leaderboard results are read from the
 * PlayGameServices records.
 */
using Prime31;
using SmoothMoves;
using UnityEngine;
using Xunit;

public class ChannelTests : GameTest
{
	/// <summary>
	/// Keys use a two-digit level number: level 2 writes "chan01lvl02" with its lives and
	/// "chan01lvl02score" with its score.
	/// </summary>
	static void Saved(int level, int lives, int score)
	{
		PlayerPrefs.SetInt("chan01lvl" + level.ToString("D2"), lives);
		PlayerPrefs.SetInt("chan01lvl" + level.ToString("D2") + "score", score);
	}

	/// <summary>
	/// Each level entry is an object named by its two-digit number, with children life1 to life3.
	/// </summary>
	static UnityEngine.Sprite LifeSprite(int level, int life) { return Child(Find(level.ToString("D2")), "life" + life).GetComponent<SpriteRenderer>().sprite; }

	[Fact]
	public void EntriesGreyUnearnedLivesAndFeedTheChannelTotals()
	{
		Saved(2, 3, 500);
		Saved(3, 1, 300);
		Host.Load("chan01");
		Host.Step(0.05f);
		// Loading the channel creates level 1's key, which unlocks the first level even on a fresh
		// save.
		Assert.True(PlayerPrefs.HasKey("chan01lvl01"));
		// A life not yet earned shows the grey brain, and an earned one has no sprite. Level 3
		// with 1 life keeps life1 empty and greys life2.
		Assert.Equal("grayBrain", LifeSprite(1, 1).name);
		Assert.Null(LifeSprite(2, 3));
		Assert.Null(LifeSprite(3, 1));
		Assert.Equal("grayBrain", LifeSprite(3, 2).name);
		// Brains 3 + 1 = 4 out of 36 levels times 3. Points 500 + 300 = 800.
		Assert.Equal("4/108", Text(Find("brainsText")));
		Assert.Equal("800", Text(Find("channelTotals")));
		Assert.Equal(4, PlayerPrefs.GetInt("chan01totalBrains"));
		Assert.Equal(800, PlayerPrefs.GetInt("chan01totalPoints"));
		// Brains progress is a percentage taken down to a whole number: 4 of 108 is 3.7, reported
		// as 3. Adding 3 more lives makes 7 of 108, 6.5, so the total becomes 6.
		Assert.Equal(3, PlayGameServices.progress["ACHIEVEMENT_CHAN01_BRAINS"]);
		Assert.Equal(4, PlayGameServices.progress["ACHIEVEMENT_CHAN01_POINTS"]);
		Assert.Equal(800, PlayGameServices.scores["LEADERBOARD_CHAN01"][^1]);

		// Achievements are incremental: a reload adds nothing, and new lives and points add only
		// the percentage they gain.
		Host.Load("chan01");
		Host.Step(0.05f);
		Assert.Equal(3, PlayGameServices.progress["ACHIEVEMENT_CHAN01_BRAINS"]);
		Assert.Equal(4, PlayGameServices.progress["ACHIEVEMENT_CHAN01_POINTS"]);
		Saved(4, 3, 400);
		Host.Load("chan01");
		Host.Step(0.05f);
		Assert.Equal(6, PlayGameServices.progress["ACHIEVEMENT_CHAN01_BRAINS"]);
		Assert.Equal(6, PlayGameServices.progress["ACHIEVEMENT_CHAN01_POINTS"]);
	}

	[Fact]
	public void SavedTotalsOnlyGrowAndTheBrainsAchievementUnlocksOnce()
	{
		// The saved totals 50 and 900 exceed the computed 3 and 100, so they are kept rather than
		// overwritten. No brains progress is reported in that case.
		Saved(2, 3, 100);
		PlayerPrefs.SetInt("chan01totalBrains", 50);
		PlayerPrefs.SetInt("chan01totalPoints", 900);
		Host.Load("chan01");
		Host.Step(0.05f);
		Assert.Equal("3/108", Text(Find("brainsText")));
		Assert.Equal(50, PlayerPrefs.GetInt("chan01totalBrains"));
		Assert.Equal(900, PlayerPrefs.GetInt("chan01totalPoints"));
		Assert.False(PlayGameServices.progress.ContainsKey("ACHIEVEMENT_CHAN01_BRAINS"));

		PlayerPrefs.DeleteAll();
		// Three lives on all 36 levels give 108/108, which unlocks the brains achievement once and
		// sets reportedBrains.
		for (int level = 1; level <= 36; level++) Saved(level, 3, 0);
		Host.Load("chan01");
		Host.Step(0.05f);
		Assert.Equal("108/108", Text(Find("brainsText")));
		Assert.Equal(new[] { "ACHIEVEMENT_CHAN01_BRAINS" }, PlayGameServices.unlocked);
		Assert.True(Find("channelTotals").GetComponent<channelTotals>().reportedBrains);
	}

	[Fact]
	public void TilesLockSelectShowThePlayButtonResetAndLoad()
	{
		// Saving level 2 with 0 lives still unlocks it, and its score of 250 is kept.
		Saved(2, 0, 250);
		Host.Load("chan01");
		Host.Step(0.05f);
		GameObject locked = Tile(5), one = Tile(1), two = Tile(2);
		Assert.True(Child(locked, "lockImg").GetComponent<SpriteRenderer>().enabled);
		Assert.False(Child(Find("05"), "life1").GetComponent<SpriteRenderer>().enabled);
		Assert.Equal("lockedLevel", Child(locked, "levelBack").GetComponent<SpriteRenderer>().sprite.name);
		Assert.False(Child(one, "lockImg").GetComponent<SpriteRenderer>().enabled);
		Assert.Equal("01", Text(Child(one, "levelNumber")));
		// Two taps on a locked tile neither select it nor load anything.
		Host.Tap(locked);
		Host.Tap(locked);
		Host.Run(1.2f);
		Assert.Equal("chan01", Application.loadedLevelName);

		// Selecting tile 2 deselects tile 1. The selected tile swaps its number for the high
		// score, and after about a second it clears that text and shows the play button.
		Host.Tap(one);
		Host.Tap(two);
		Assert.False(one.GetComponent<blocksLevelSelect>().readyToPlay);
		Assert.Equal("01", Text(Child(one, "levelNumber")));
		Assert.Equal("High Score\n250", Text(Child(two, "highScore")));
		BoneAnimation window = two.GetComponentInChildren<BoneAnimation>();
		Host.Run(1.1f);
		Assert.Equal("", Text(Child(two, "highScore")));
		Assert.False(window.bones["PlayButton"].hidden);
		// After 4 more seconds the play button hides again and the number returns.
		Host.Run(4);
		Assert.True(window.bones["PlayButton"].hidden);
		Assert.Equal("02", Text(Child(two, "levelNumber")));

		// The first tap selects and the second plays. Playing spawns the level music and the
		// loading animation, and the level loads between 0.9 and 1.1 s later.
		Host.Tap(two);
		Host.Tap(two);
		Assert.NotNull(Find("levelMusic(Clone)"));
		Assert.NotNull(Find("loadingAni"));
		Host.Run(0.9f);
		Assert.Equal("chan01", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("chan01lvl02", Application.loadedLevelName);
	}

	[Fact]
	public void LongSwipesPageTheLevelSetsShortDragsDoNot()
	{
		// A banner made before the load is gone once the channel scene starts.
		AdMobAndroid.createBanner("unit", AdMobAndroidAd.smartBanner, AdMobAdPlacement.TopCenter);
		PlayerPrefs.SetInt("chan01lvl25", 0);
		Host.Load("chan01");
		Host.Step(0.05f);
		Assert.Null(AdMobAndroid.banner);
		GameObject strip = Find("levelSets");
		blocksLevelSets sets = strip.GetComponent<blocksLevelSets>();
		// A drag of 40 doesn't page. A swipe of 100 moves one set, and each set is 6 units along
		// x, so set 2 sits at -6.
		Host.Swipe(strip, -40);
		Assert.Equal(1, sets.activeSet);
		Host.Swipe(strip, -100);
		Host.Run(1);
		Assert.Equal(-6, strip.transform.position.x, 1);
		Assert.Equal(sets.dotSelected, Find("dot2").GetComponent<SpriteRenderer>().color);
		Assert.Equal(sets.dotUnselected, Find("dot1").GetComponent<SpriteRenderer>().color);
		// Swiping on tile 14 pages like swiping the strip, so two swipes reach set 3 at -12.
		Host.Swipe(Tile(14), -100);
		Host.Swipe(strip, -100);
		Host.Run(1);
		Assert.Equal(3, sets.activeSet);
		Assert.Equal(-12, strip.transform.position.x, 1);

		// A swipe on a tile pages without selecting it.
		Host.Swipe(Tile(25), 100);
		Host.Run(1);
		Assert.Equal(2, sets.activeSet);
		Assert.False(Tile(25).GetComponent<blocksLevelSelect>().readyToPlay);
		// From set 2 the first rightward swipe reaches set 1 at x 0. The second stays there,
		// because set 1 is the first.
		Host.Swipe(strip, 100);
		Host.Swipe(strip, 100);
		Host.Run(1);
		Assert.Equal(1, sets.activeSet);
		Assert.Equal(0, strip.transform.position.x, 1);
	}

	[Fact]
	public void BackButtonShowsLoadingThenLoadsTheTitle()
	{
		Host.Load("chan01");
		Host.Step(0.05f);
		// The tap shows the loading animation at once, and the title loads within 1.05 s.
		Host.Tap(Find("backButton"));
		Assert.NotNull(Find("loadingAni"));
		Host.Run(1.05f);
		Assert.Equal("blocksTitle", Application.loadedLevelName);
	}

	[Fact]
	public void LightRaysTakeTheChannelsColours()
	{
		Host.Load("chan01");
		Host.Step(0.05f);
		GameObject rays = Find("lightRays");
		Assert.Equal(rays.GetComponent<lightRayColors>().chan1color1, rays.GetComponent<BoneAnimation>().bones["Ray1"].color);
		Assert.Equal(rays.GetComponent<lightRayColors>().chan1color2, rays.GetComponent<BoneAnimation>().bones["Ray2"].color);
	}

	[Fact]
	public void LevelMusicCyclesTracksSurvivesLevelsAndGoesWithTheChannel()
	{
		EnterLevel(1);
		GameObject music = Find("levelMusic(Clone)");
		MusicSingletonLevels player = music.GetComponent<MusicSingletonLevels>();
		// The starting track is one of 1 to 5, and its clip is named levelTrack plus that number.
		int first = player.trackNum;
		Assert.InRange(first, 1, 5);
		Assert.Equal("levelTrack" + first, music.GetComponent<AudioSource>().clip.name);
		// The track stays through 58 s and has changed by 61 s. The next number wraps: 5 % 5 + 1 =
		// 1.
		Host.Run(58, 0.5f);
		Assert.Equal(first, player.trackNum);
		Host.Run(3, 0.5f);
		Assert.Equal(first % 5 + 1, player.trackNum);
		Assert.True(music.GetComponent<AudioSource>().isPlaying);

		// The music object survives a move to another level, and only one player exists. Loading
		// the channel scene removes it.
		Application.LoadLevel("chan01lvl02");
		Host.Step(0.05f);
		Assert.NotNull(music);
		Assert.Single(Object.FindObjectsOfType(typeof(MusicSingletonLevels)));
		Application.LoadLevel("chan01");
		Host.Step(0.05f);
		Assert.True(music == null);
	}
}
