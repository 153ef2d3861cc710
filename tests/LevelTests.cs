/*
 * Plays levels 1 to 3 of channel 01, entered through their tiles with EnterLevel, and checks what
 * taps, contacts and elapsed time do to blocks, score, lives, sounds and the tally. Rules reaches
 * the blockGameRules on the main camera, where points, lives and gameover live. Heard reads the
 * clip names that the extendedRules audio source has played, in order, so sound checks look at the
 * end of that list. Spawned finds prefab instances by their "(Clone)" names, and TapAndWait gives
 * a tapped block time to finish popping.
 */
using System.Collections.Generic;
using System.Linq;
using Prime31;
using SmoothMoves;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	static blockGameRules Rules { get { return Camera.main.GetComponent<blockGameRules>(); } }

	/// <summary>
	/// Returns the live list, so a count taken earlier can be compared with a later one.
	/// </summary>
	static List<string> Heard { get { return Find("extendedRules").GetComponent<AudioSource>().played; } }

	static GameObject[] Tagged(string tag) { return GameObject.FindGameObjectsWithTag(tag); }

	/// <summary>
	/// Find returns one object of that name, so this suits prefabs that appear once in the level.
	/// </summary>
	static GameObject Spawned(string prefab) { return Find(prefab + "(Clone)"); }

	static void TapAndWait(GameObject block)
	{
		Host.Tap(block);
		// 0.4 s is long enough for a tapped zombie to be removed and its points to be counted.
		Host.Run(0.4f);
	}

	[Fact]
	public void TemplatesSpawnTheirPrefabsInPlaceAndGravityDrops()
	{
		// Level 1 places each template's prefab at its position and rotation, tags brains as
		// goodBlock, and sets gravity to (0, -3).
		EnterLevel(1);
		Assert.Equal(new Vector3(2, 3, 0), Spawned("bigSquareZombie").transform.position);
		Assert.Equal(Quaternion.Euler(0, 0, 90), Spawned("triangleBrain").transform.rotation);
		Assert.Equal("goodBlock", Spawned("triangleBrain").tag);
		Assert.Equal(new Vector2(0, -3), Physics2D.gravity);
		EnterLevel(2);
		Assert.Equal(3, Spawned("goBoom").GetComponent<blockRules>().goBoomTimer);
		Assert.Equal("goBoomTimer3", Spawned("goBoom").GetComponentInChildren<BoneAnimation>().bones["TimerBone"].texture);
		EnterLevel(3);
		Assert.Single(Tagged("crate"));
		Assert.Equal("rectangleCrate(Clone)", Tagged("crate")[0].name);
	}

	[Fact]
	public void TapsScoreZombiesCostLivesForBrainsAndSound()
	{
		EnterLevel(1);
		GameObject first = Spawned("smallSquareBrain");
		// Tapping a brain starts its pop and hides a vein bone at once. The score and lives change
		// after the pop.
		Host.Tap(first);
		Assert.True(first.GetComponentInChildren<bTwitchings>().popping);
		Assert.True(first.GetComponentInChildren<BoneAnimation>().bones["Vein2"].hidden);
		Host.Run(0.3f);
		// The floating text reads -10, but the score shown stays at 0.
		Assert.Equal("0", Text(Find("pointCount")));
		Assert.Equal("-10", Spawned("newPoints").GetComponent<TextMesh>().text);
		Assert.Null(Find("life3"));
		Assert.NotNull(Find("life2"));
		Assert.Equal(2, Rules.lives);
		Assert.Contains(Heard.Last(), new[] { "bSquish1", "bSquish2", "bSquish3" });
		Assert.NotNull(Spawned("splatter"));

		GameObject zombie = Spawned("smallSquareZombie");
		Host.Tap(zombie);
		Assert.True(zombie.GetComponentInChildren<zMannerisms>().popping);
		Assert.True(zombie.GetComponentInChildren<Animation>().IsPlaying("Explode"));
		Host.Run(0.4f);
		Assert.True(zombie == null);
		Assert.Equal("10", Text(Find("pointCount")));
		Assert.Equal("10", Text(Find("pointCountShadow")));
		// Takes the second-to-last sound, since the pop sound plays before the score sound.
		Assert.Equal(new[] { "zSplat" }, Heard.Skip(Heard.Count - 2).Take(1));
		TapAndWait(Spawned("bigSquareZombie"));
		// The big zombie adds 40, taking 10 to 50.
		Assert.Equal("50", Text(Find("pointCount")));
		Assert.Equal(new[] { "zSplat", "zSquish4" }, Heard.Skip(Heard.Count - 2));

		// 9995 plus the zombie's points shows as 9999, a cap. With audio off, nothing is added to
		// Heard.
		Rules.points = 9995;
		Rules.audioEnabled = false;
		int sounds = Heard.Count;
		TapAndWait(Spawned("rectangleZombie"));
		Assert.Equal("9999", Text(Find("pointCount")));
		Assert.Equal(sounds, Heard.Count);

		GameObject brain = Spawned("triangleBrain");
		// Neither tap counts: the first runs at half time scale and the second has the tally open.
		// The brain survives and lives stay at 2.
		Time.timeScale = 0.5f;
		TapAndWait(brain);
		Time.timeScale = 1;
		Rules.tallyMenu.SetActive(true);
		TapAndWait(brain);
		Assert.NotNull(brain);
		Assert.Equal(2, Rules.lives);
	}

	[Fact]
	public void TallyWaitsForStillnessThenSavesTheResult()
	{
		PlayerPrefs.SetInt("chan01lvl01score", 15);
		EnterLevel(1);
		AdMobAndroid.requestInterstitial("unit");
		// Keeping one block moving delays the tally past the end of the round.
		Spawned("smallSquareBrain").GetComponent<Rigidbody2D>().velocity = new Vector2(0, 1);
		foreach (GameObject zombie in Tagged("badBlock")) Host.Tap(zombie);
		Host.Run(5);
		GameObject tally = Rules.tallyMenu;
		Assert.True(Rules.gameover);
		Assert.False(tally.activeSelf);
		// Once everything is still, the tally appears between 0.4 and 0.6 s later. It shows the
		// interstitial that was requested earlier.
		Spawned("smallSquareBrain").GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
		Host.Run(0.4f);
		Assert.False(tally.activeSelf);
		Host.Run(0.2f);
		Assert.True(tally.activeSelf);
		Assert.Equal(1, AdMobAndroid.interstitialsShown);
		Assert.Equal("Channel 01 Level 01", Text(Child(tally, "levelText")));
		Assert.Equal("Channel 01 Level 01", Text(Child(Child(tally, "levelText"), "levelTextShadow")));
		// 60 beats the stored 15, so the score and all 3 lives are saved. The old high score shows
		// first.
		Assert.Equal("60", Text(Child(tally, "finalScore")));
		Assert.Equal("High Score: 15", Text(Child(tally, "highestScore")));
		Assert.Equal(3, PlayerPrefs.GetInt("chan01lvl01"));
		Assert.Equal(60, PlayerPrefs.GetInt("chan01lvl01score"));
		Assert.True(Child(tally, "next").activeSelf);
		Assert.True(tally.GetComponent<Animation>().IsPlaying("Appear"));
		// The final lives appear one by one, each with a bSquish2: the first by 0.85 s and the
		// third by 1.45 s. "New High Score!" replaces the old line after that.
		Assert.Null(Find("finalLife1"));
		Host.Run(0.85f);
		Assert.NotNull(Find("finalLife1"));
		Assert.Null(Find("finalLife2"));
		Host.Run(0.6f);
		Assert.NotNull(Find("finalLife3"));
		Assert.Equal(3, Heard.Count(s => s == "bSquish2"));
		Host.Run(0.5f);
		Assert.Equal("New High Score!", Text(Child(tally, "highestScore")));
		Assert.NotNull(Find("newHighScoreSplat"));

		// The 15 s cap opens the tally even while something keeps moving.
		EnterLevel(1);
		Spawned("smallSquareBrain").GetComponent<Rigidbody2D>().velocity = new Vector2(0, 1);
		foreach (GameObject zombie in Tagged("badBlock")) Host.Tap(zombie);
		Host.Run(16);
		Assert.True(Rules.tallyMenu.activeSelf);
	}

	[Fact]
	public void LosingEveryLifeOpensTheTallyWithoutSaving()
	{
		PlayerPrefs.SetInt("chan01lvl01score", 15);
		EnterLevel(1);
		Host.Run(1.2f);
		Assert.NotNull(Find("blockTutorial"));
		// Tapping every brain uses up the lives. The tally opens without saving the score, the
		// saved lives stay 0, the tutorial is removed and no final lives appear.
		foreach (GameObject brain in Tagged("goodBlock")) Host.Tap(brain);
		Host.Run(0.3f);
		Assert.Null(Find("life1"));
		Host.Run(0.5f);
		GameObject tally = Rules.tallyMenu;
		Assert.True(tally.activeSelf);
		Assert.Null(Find("blockTutorial"));
		Assert.Equal("High Score: 15", Text(Child(tally, "highestScore")));
		Assert.Equal(15, PlayerPrefs.GetInt("chan01lvl01score"));
		Assert.Equal(0, PlayerPrefs.GetInt("chan01lvl01"));
		Assert.False(Child(tally, "next").activeSelf);
		Assert.True(Child(tally, "levelFailed").activeSelf);
		Host.Run(2);
		Assert.True(tally.GetComponent<BoneAnimation>().bones["NextButton"].hidden);
		Assert.Null(Find("finalLife1"));
	}

	[Fact]
	public void CratesOpenIntoAZombieThatReopensTheRoundOrABrain()
	{
		foreach (bool zombie in new[] { true, false })
		{
			EnterLevel(1);
			foreach (GameObject z in Tagged("badBlock")) Host.Tap(z);
			while (!Rules.gameover) Host.Step(0.05f);
			// Looks for the first seed whose first Range(0, 11) draw lands on the wanted side of
			// 5. Draws 5 to 10 mean a zombie. Reseeding then makes the crate's own draw match,
			// which assumes the crate's open makes that same first draw.
			int seed = 0;
			while (true)
			{
				Random.InitState(++seed);
				if (Random.Range(0, 11) >= 5 == zombie) break;
			}
			Random.InitState(seed);
			Host.Tap(Spawned("smallSquareCrate"));
			Assert.NotNull(Spawned("crateBits"));
			Assert.Equal("crateOpen", Heard.Last());
			// A zombie reopens the round, leaving one zombie at (3, 1, 0). A brain leaves the
			// round over with a fourth goodBlock at that spot.
			Assert.Equal(!zombie, Rules.gameover);
			Host.Step(0.05f);
			Assert.Null(Spawned("smallSquareCrate"));
			Assert.Equal(new Vector3(3, 1, 0), Tagged(zombie ? "badBlock" : "goodBlock").Last().transform.position);
			Assert.Equal(zombie ? 1 : 4, Tagged(zombie ? "badBlock" : "goodBlock").Length);
		}
	}

	[Fact]
	public void IceFreezesEveryBodyUntilTheThaw()
	{
		EnterLevel(2);
		// Tapped ice sets gravity to zero and makes every body kinematic. The frost shrinks by 3 s
		// and is gone by 4 s. The frozen screen goes by 5.2 s, restoring gravity but leaving
		// static blocks kinematic.
		TapAndWait(Spawned("iceBlock"));
		Assert.Equal(new Vector2(0, 0), Physics2D.gravity);
		Assert.All(Object.FindObjectsOfType(typeof(Rigidbody2D)), b => Assert.True(((Rigidbody2D)b).isKinematic));
		Host.Run(3);
		Assert.True(Spawned("frozenScreen").transform.FindChild("frost").localScale.x < 1);
		Host.Run(1);
		Assert.Null(Find("frost"));
		Host.Run(1.2f);
		Assert.Null(Spawned("frozenScreen"));
		Assert.Equal(new Vector2(0, -3), Physics2D.gravity);
		Assert.True(Spawned("bigSquareStatic").GetComponent<Rigidbody2D>().isKinematic);
		Assert.False(Spawned("smallSquareZombie").GetComponent<Rigidbody2D>().isKinematic);

		// Untapped ice keeps its size through 2.8 s, is shrinking by 3.8 s and is gone by 5.3 s.
		EnterLevel(2);
		GameObject ice = Spawned("iceBlock");
		Host.Run(2.8f);
		Assert.Equal(1, ice.transform.localScale.x);
		Host.Run(1);
		Assert.True(ice.transform.localScale.y < 1);
		Host.Run(1.5f);
		Assert.True(ice == null);
	}

	[Fact]
	public void BombsCountDownWithTapsAndBlastWhatTheyTouch()
	{
		PlayerPrefs.SetString("vibrationSetting", "On");
		EnterLevel(2);
		GameObject bomb = Spawned("goBoom");
		BoneAnimation face = bomb.GetComponentInChildren<BoneAnimation>();
		// Each block tap lowers the bomb by one, shown on its timer bone. The three taps here take
		// it from 3 to 0.
		TapAndWait(Spawned("LshapeZombie"));
		Assert.Equal(2, bomb.GetComponent<blockRules>().goBoomTimer);
		Assert.Equal("goBoomTimer2", face.bones["TimerBone"].texture);
		Assert.Contains("tripleBeep", Heard);
		Assert.True(face.GetComponent<Animation>().IsPlaying("Flash"));
		TapAndWait(Spawned("rectangleLongerBrain"));
		Host.Tap(Find("smallSquareZombie(Clone)"));
		Host.Run(0.3f);
		Assert.Equal("goBoomTimer0", face.bones["TimerBone"].texture);
		// The bomb waits on zero for up to 0.5 s before it explodes. The blast brings the effect,
		// camera shake, one vibration and its sound.
		Assert.False(bomb.GetComponent<blockRules>().exploded);
		Host.Run(0.5f);
		Assert.True(bomb.GetComponent<blockRules>().exploding);
		Assert.NotNull(Spawned("explodeEffect"));
		Assert.True(Camera.main.GetComponent<CamShake>().shake_intensity > 0);
		Assert.Equal(1, Host.vibrations);
		Assert.Equal("goBoom", Heard.Last());
		int points = Rules.points;
		GameObject victim = Tagged("badBlock")[0];
		// A block that touches the exploding bomb is destroyed and scored: a zombie adds 10.
		Host.Contact(bomb, victim);
		Host.Step(0.05f);
		Assert.True(victim == null);
		Assert.Equal(points + 10, Rules.points);
		Assert.NotNull(Spawned("expFlash"));
		Host.Run(0.5f);
		Assert.True(bomb == null);
		Assert.Null(Spawned("expFlash"));

		EnterLevel(2);
		// Touching the destroy wall or being tapped makes a bomb explode at once.
		Host.Contact(Spawned("goBoom"), Find("destroyWall"));
		Assert.True(Spawned("goBoom").GetComponent<blockRules>().exploded);
		EnterLevel(2);
		Host.Tap(Spawned("goBoom"));
		Assert.True(Spawned("goBoom").GetComponent<blockRules>().exploded);

		// With sound off the countdown beep isn't played.
		PlayerPrefs.SetString("soundSetting", "Off");
		EnterLevel(2);
		TapAndWait(Spawned("LshapeZombie"));
		Assert.DoesNotContain("tripleBeep", Heard);

		// A bomb that leaves the field while it shows zero ends the countdown quietly.
		TapAndWait(Spawned("rectangleLongerBrain"));
		Host.Tap(Find("smallSquareZombie(Clone)"));
		Host.Run(0.3f);
		Host.Contact(Spawned("goBoom"), Find("rocketWall"));
		Host.Run(0.5f);
		Assert.Null(Spawned("goBoom"));
		// The host recorded no errors.
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void RocketsBoostOnFuelAndCutOnTap()
	{
		EnterLevel(3);
		GameObject rocket = Spawned("rocketBlock");
		Rigidbody2D body = rocket.GetComponent<Rigidbody2D>();
		// Tapping removes the rocket's velocity and fixes its angle while it boosts.
		body.velocity = new Vector2(5, -4);
		Host.Tap(rocket);
		Assert.Equal(new Vector2(0, 0), body.velocity);
		Assert.True(body.fixedAngle);
		// One second of 0.1 s steps leaves fuel at 10 - 1.1 = 8.9 and upward speed at 4.5.
		Host.Run(1, 0.1f);
		Assert.Equal(10 - 1.1f, rocket.GetComponent<rocketBlockRules>().fuel, 2);
		Assert.Equal(3 + 1.5f, body.velocity.y, 2);
		// A second tap stops the boost and frees the angle. A third restarts it, and the boost has
		// ended within 9 s.
		Host.Tap(rocket);
		Assert.False(rocket.GetComponent<rocketBlockRules>().boosting);
		Assert.False(body.fixedAngle);
		Host.Tap(rocket);
		Host.Run(9);
		Assert.False(rocket.GetComponent<rocketBlockRules>().boosting);

		EnterLevel(2);
		rocket = Spawned("rocketBlock");
		Animation ani = Child(rocket, "Ani").GetComponent<Animation>();
		// The rocket's Ani child plays Still, then Flying after a tap, then NoFuel once it is
		// spent. Touching the rocket wall destroys it.
		Assert.True(ani.IsPlaying("Still"));
		Host.Tap(rocket);
		Host.Step(0.1f);
		Assert.True(ani.IsPlaying("Flying"));
		Host.Run(9.5f);
		Assert.True(ani.IsPlaying("NoFuel"));
		Host.Contact(rocket, Find("rocketWall"));
		Host.Step(0.05f);
		Assert.True(rocket == null);
	}

	[Fact]
	public void FadingBlocksBoopAndGoUnlessSoundIsOff()
	{
		// Each saved setting, then the same flipped by the pause menu's sound button before they expire.
		foreach (string sound in new[] { "On", "Off" })
		foreach (bool flip in new[] { false, true })
		{
			// The pause button, sound button, pause button sequence flips the sound setting for
			// the rest of the level.
			PlayerPrefs.SetString("soundSetting", sound);
			EnterLevel(3);
			if (flip)
			{
				Host.Tap(Find("pauseButton"));
				Host.Step(0.05f);
				Host.Tap(Child(Find("pauseMenu"), "soundButton"));
				Host.Tap(Find("pauseButton"));
			}
			// Both fading blocks still exist at 7.5 s and are gone by 8.5 s. Each boops only when
			// the final sound state is on.
			Host.Run(7.5f);
			Assert.Equal(2, Tagged("fadingBlock").Length);
			Host.Run(1);
			Assert.Empty(Tagged("fadingBlock"));
			Assert.Equal((sound == "On") != flip ? 2 : 0, Heard.Count(s => s == "fadingBoop"));
		}
	}

	[Fact]
	public void TheDestroyWallScoresZombiesAndBrainsAndRemovesTheRest()
	{
		EnterLevel(1);
		GameObject wall = Find("destroyWall");
		// A zombie that reaches the wall scores 10. A brain takes those 10 back and costs a life.
		// A crate is removed, and a static block is left.
		Host.Contact(Spawned("rectangleZombie"), wall);
		Assert.Equal(10, Rules.points);
		foreach (string block in new[] { "smallSquareBrain", "smallSquareCrate", "rectangleLongestStatic" })
			Host.Contact(Spawned(block), wall);
		Host.Step(0.05f);
		Assert.Equal(0, Rules.points);
		Assert.Equal(2, Rules.lives);
		Assert.Null(Spawned("smallSquareCrate"));
		Assert.NotNull(Spawned("rectangleLongestStatic"));
	}

	[Fact]
	public void LevelLookFollowsTheLevelNameAndBuildIndex()
	{
		EnterLevel(1);
		GameObject bg = Spawned("levelBG");
		levelBGandSound look = bg.GetComponent<levelBGandSound>();
		// The casts turn byte colours into floats for the comparison, for example 255 becomes 1.
		Assert.Equal((Color)look.bgColor01, bg.GetComponent<SpriteRenderer>().material.color);
		Assert.Equal((Color)look.platformColor01, Find("platGraphic").GetComponent<SpriteRenderer>().material.color);
		Assert.Equal("levelTrack1", Camera.main.GetComponent<AudioSource>().clip.name);
		Assert.Equal("bg04", bg.GetComponent<SpriteRenderer>().sprite.name);
		// Level 12 takes the second colour set and background bg03.
		Host.Load("chan01lvl12");
		Host.Step(0.05f);
		bg = Spawned("levelBG");
		Assert.Equal((Color)look.bgColor02, bg.GetComponent<SpriteRenderer>().material.color);
		Assert.Equal("bg03", bg.GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void TutorialGoesOnceTheScoreLeavesZeroAndTheLoadingScreenHides()
	{
		EnterLevel(1);
		// The loading animation is gone once the level runs. The tutorial appears by 1.2 s and
		// goes within 0.6 s of the first points.
		Assert.Null(Find("loadingAni"));
		Host.Run(1.2f);
		Assert.NotNull(Find("blockTutorial"));
		TapAndWait(Spawned("rectangleZombie"));
		Host.Run(0.2f);
		Assert.Null(Find("blockTutorial"));
	}

	[Fact]
	public void EffectsRiseSpinFlashAndExpire()
	{
		EnterLevel(1);
		GameObject zombie = Spawned("rectangleZombie");
		Assert.True(zombie.GetComponentInChildren<Animation>().IsPlaying("zAnimate"));
		// Zombie animations start at random speeds: zAnimate between 2 and 5, Look between 1 and
		// 5.
		Assert.InRange(zombie.GetComponentInChildren<Animation>()["zAnimate"].speed, 2, 5);
		Assert.InRange(zombie.GetComponentInChildren<Animation>()["Look"].speed, 1, 5);
		TapAndWait(zombie);
		GameObject points = Spawned("newPoints");
		float y = points.transform.position.y;
		Host.Run(0.5f);
		// The points text rises 0.5 in 0.5 s. It and the gross bits are gone 1.1 s after
		// appearing.
		Assert.Equal(y + 0.5f, points.transform.position.y, 2);
		Assert.NotEqual(Quaternion.identity, Spawned("splatter").transform.localRotation);
		Assert.NotNull(Spawned("grossBitsZ"));
		Host.Run(0.6f);
		Assert.True(points == null);
		Assert.Null(Spawned("grossBitsZ"));
	}
}
