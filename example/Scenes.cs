// The engine's part of the game: each scene's objects built in code (the engine's scene files are
// not written), with the names, tags, components and inspector values the scripts use, and the
// prefabs they instantiate. Art and sound are blank named placeholders.
using System.Collections.Generic;
using SmoothMoves;
using UnityEngine;
using Sprite = UnityEngine.Sprite;

/// <summary>
/// Register pairs each scene name with a builder that creates that scene's objects, wiring
/// components by direct reference and by the names and tags that the scripts and Program look up.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Cache keyed by clip name: the first Clip call for a name fixes that clip's length, and later
	/// calls get the same object whatever length they pass.
	/// </summary>
	static readonly Dictionary<string, AudioClip> clips = new Dictionary<string, AudioClip>();

	// The scenes in build order.
	public static void Register()
	{
		// In this order, splash is 0, blocksTitle 1, chan01 2, and chan01lvl01 to chan01lvl36 take
		// 3 to 38.
		Host.AddScene("splash", Splash);
		Host.AddScene("blocksTitle", Title);
		Host.AddScene("chan01", Channel);
		for (int i = 1; i <= 36; i++)
		{
			// "D2" pads to two digits, so i = 7 gives "chan01lvl07" and i = 36 gives
			// "chan01lvl36".
			string name = "chan01lvl" + i.ToString("D2");
			// The lambda captures name, which is declared anew in each pass; a for loop's i is one
			// variable shared by all passes, so capturing it would build every level with i = 37.
			Host.AddScene(name, () => Level(name));
		}
	}

	// One sound asset for each name, shared by every scene.
	public static AudioClip Clip(string name, float length = 1)
	{
		AudioClip clip;
		// Example: LevelMusic asks for "levelTrack1" with length 60, then Background asks again
		// and gets the same clip; "menuTap" takes the default length 1.
		if (!clips.TryGetValue(name, out clip)) clips[name] = clip = new AudioClip(name, length);
		return clip;
	}

	/// <summary>
	/// The tag defaults to "Untagged". The parent is set before localPosition, so x and y are
	/// offsets from the parent, and z is always 0.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, string tag = "Untagged")
	{
		GameObject go = new GameObject(name) { tag = tag };
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	/// <summary>
	/// A text object at its parent's origin, which the scripts and Program read through
	/// GetComponent&lt;GUIText&gt;().
	/// </summary>
	static GameObject Text(string name, GameObject parent = null)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<GUIText>();
		return go;
	}

	/// <summary>
	/// The same as Obj, plus a BoxCollider2D with no size set.
	/// </summary>
	static GameObject Clickable(string name, GameObject parent = null)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<BoxCollider2D>();
		return go;
	}

	/// <summary>
	/// Attaches a new AudioSource holding the shared clip for that name; nothing here starts
	/// playback.
	/// </summary>
	static AudioSource Sound(GameObject go, string clip)
	{
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = Clip(clip);
		return source;
	}

	// A bone animation: pairs of bone name and the bone's own texture.
	static BoneAnimation Bones(GameObject go, params string[] bones)
	{
		// Names are read in pairs, and the loop stops when fewer than two remain: 16 names give 8
		// bones, 3 names give 1 with the third ignored, and none gives no bones.
		go.AddComponent<Animation>();
		BoneAnimation ani = go.AddComponent<BoneAnimation>();
		for (int i = 0; i + 1 < bones.Length; i += 2) ani.AddBone(bones[i], bones[i + 1]);
		return ani;
	}

	/// <summary>
	/// Tagged "MainCamera" with the given orthographic size: the title uses 4, and every other
	/// scene 5.
	/// </summary>
	static GameObject MainCamera(float size)
	{
		GameObject cam = Obj("Main Camera", null, 0, 0, "MainCamera");
		// Replaces the zero z that Obj sets with -10; the level background prefab sits at z 5.
		cam.transform.localPosition = new Vector3(0, 0, -10);
		cam.AddComponent<Camera>().orthographicSize = size;
		return cam;
	}

	static GameObject LoadingScreen()
	{
		// The animation starts inactive with its renderer off. "Super Camera" is a separate root
		// object, not a child of the screen, and its Camera starts disabled.
		GameObject screen = Obj("loadingScreen");
		GameObject ani = Obj("loadingAni", screen);
		ani.AddComponent<SpriteRenderer>().enabled = false;
		ani.SetActive(false);
		Obj("Super Camera").AddComponent<Camera>().enabled = false;
		return screen;
	}

	/// <summary>
	/// Title and Channel both call this with different clips, and each gets its own object tagged
	/// "titleAndChannelMusic" with MusicSingletonTitleAndChannel.
	/// </summary>
	static void TitleAndChannelMusic(string clip)
	{
		GameObject music = Obj("titleAndChannelMusic", null, 0, 0, "titleAndChannelMusic");
		Sound(music, clip);
		music.AddComponent<MusicSingletonTitleAndChannel>();
	}

	static void Splash()
	{
		MainCamera(5);
		createdBySplash splash = Obj("createdBy").AddComponent<createdBySplash>();
		splash.secTilLoad = 3;
		splash.levelToLoad = "blocksTitle";
	}

	static void Title()
	{
		GameObject cam = MainCamera(4);
		// The camera starts at size 4 and titleCamera gets size 5 over 2. Its second target, size
		// 1.2 at (-1.2, 0.6, -10), is the TV's x and y at the camera's z.
		cam.AddComponent<titleScreenTotals>().brainsForJar = 100;
		titleCamera zoom = cam.AddComponent<titleCamera>();
		zoom.toOrthoSize = 5;
		zoom.duration = 2;
		zoom.toOrthoSizeLL = 1.2f;
		zoom.toPositionLL = new Vector3(-1.2f, 0.6f, -10);
		TitleAndChannelMusic("titleTheme");

		GameObject tv = Obj("TV", null, -1.2f, 0.6f);
		// Sixteen names, so the TV has eight bones, each paired with its own texture.
		Bones(tv, "ColoredBands", "TVaniStripes1", "TVStatic", "TVstatic1", "ChanNumber", "tvNumber1", "ColorBG", "TVcolorTest",
			"TVLight", "TVonScreen", "DarkEdges", "TVdarkEdges", "TVChannelChange", "TVchanChange1", "Zombie1", "TVzombie");
		// redLight, notAvailable and swipeTutorial start inactive and are handed to the scripts by
		// reference. Program treats finding "notAvailable" by name as the sign being shown.
		GameObject redLight = Obj("redLight", null, -1.551f, 1.1f);
		Sound(redLight, "tvStatic");
		redLight.SetActive(false);
		GameObject notAvailable = Obj("notAvailable");
		Text("notAvailableText", notAvailable);
		notAvailable.SetActive(false);
		GameObject tutorial = Obj("swipeTutorial");
		tutorial.SetActive(false);

		// titleIMG is the object Program swipes and taps. It carries the collider, a sprite and
		// loadLevel, which holds the TV, the red light, the sign and the tutorial.
		GameObject titleIMG = Clickable("titleIMG");
		titleIMG.AddComponent<SpriteRenderer>();
		loadLevel tvControl = titleIMG.AddComponent<loadLevel>();
		tvControl.swipeLength = 50;
		tvControl.redLight = redLight;
		tvControl.notAvailable = notAvailable;
		tvControl.chan02req = 2000;
		tvControl.chan03req = 5000;
		tvControl.chan04req = 8000;
		tvControl.tvScreen = tv;
		tvControl.tutorial = tutorial;
		tvControl.color1 = new Color(0.2f, 1, 0.2f);
		tvControl.stripesColor1 = new Color(0.1f, 0.5f, 0.1f);
		tvControl.color2 = new Color(1, 0.2f, 0.2f);
		tvControl.stripesColor2 = new Color(0.5f, 0.1f, 0.1f);

		// The shelves' Jar bone starts hidden.
		BoneAnimation shelves = Bones(Obj("shelves"), "Jar", "brainJarEmptyLit", "Shelves", "shelvesLit");
		shelves.HideBone("Jar", true);
		// The lamp's collider starts disabled; lampSwitch receives every title object it touches
		// as a direct reference.
		GameObject lamp = Clickable("lamp");
		lamp.GetComponent<BoxCollider2D>().enabled = false;
		lampSwitch lampControl = lamp.AddComponent<lampSwitch>();
		lampControl.tvScreen = tv;
		lampControl.titleScreen = titleIMG;
		lampControl.lampLight = Obj("lampLight");
		lampControl.tutorial = tutorial;
		lampControl.shelvesAni = shelves;
		lampControl.logoAni = Bones(Obj("logo"));
		lampControl.yellowLumi = Obj("yellowLumi");
		lampControl.dustParticles = Obj("dustParticles");
		lampControl.dustParticles.AddComponent<ParticleSystem>();
		lampControl.dustParticles.AddComponent<Renderer>();
		// Unlit and lit versions of the title image, both named placeholders.
		lampControl.titleIMG = new Sprite("titleIMG");
		lampControl.titleIMGlit = new Sprite("titleIMGlit");
		lampControl.jarDust = Obj("jarDust").AddComponent<ParticleSystem>();
		lampControl.jarThunk = Sound(Obj("jarThunk"), "jarThunk");
		lampControl.lampPull = Sound(lamp, "lampPull");

		// The achievements and leaderboard buttons get only a collider and their script.
		Clickable("achievementsButton").AddComponent<showAchievements>();
		Clickable("leaderboardButton").AddComponent<showLeaderboard>();
		LoadingScreen();
	}

	static void Channel()
	{
		MainCamera(5);
		TitleAndChannelMusic("channelTheme");
		// The totals object is tagged "blockTotals" and carries its own GUIText, which Program
		// reads as "channelTotals"; the brain count goes to the separate "brainsText".
		GameObject totalsObject = Obj("channelTotals", null, 0, 0, "blockTotals");
		totalsObject.AddComponent<GUIText>();
		channelTotals totals = totalsObject.AddComponent<channelTotals>();
		totals.pointsForAchievement = 20000;
		totals.neededBrains = 108;
		totals.brainText = Text("brainsText");

		// One object is the strip that both blocksLevelSets and channelListSwipe move. It refers
		// to itself as levelSets and channelList, and every level entry below is parented to it.
		GameObject strip = Clickable("levelSets");
		blocksLevelSets sets = strip.AddComponent<blocksLevelSets>();
		sets.levelSets = strip.transform;
		sets.dotSelected = new Color(1, 1, 1);
		sets.dotUnselected = new Color(0.4f, 0.4f, 0.4f);
		// Three dots at y -4, matching the three pages of twelve entries laid out below.
		sets.dot1 = Obj("dot1", null, -0.5f, -4);
		sets.dot2 = Obj("dot2", null, 0, -4);
		sets.dot3 = Obj("dot3", null, 0.5f, -4);
		foreach (GameObject dot in new[] { sets.dot1, sets.dot2, sets.dot3 }) dot.AddComponent<SpriteRenderer>();
		channelListSwipe swipes = strip.AddComponent<channelListSwipe>();
		swipes.swipeLength = 50;
		swipes.channelList = strip;

		// A single chanWindow prefab, with its PlayButton bone hidden, and a single levelMusic
		// prefab are shared by all 36 tiles.
		GameObject window = Host.Prefab("chanWindow");
		Bones(window, "PlayButton", "playButton").HideBone("PlayButton", true);
		GameObject levelMusic = LevelMusic();
		Sprite grayBrain = new Sprite("grayBrain"), locked = new Sprite("lockedLevel");
		for (int i = 1; i <= 36; i++)
		{
			// Twelve entries per page in three rows of four, with pages 6 units apart. Example: i
			// = 14 gives page 1, row 0, column 1, so x = 6 + 1.3 - 2 = 5.3 and y = 2; i = 12 gives
			// page 0, row 2, column 3, so x = 1.9 and y = -1.2.
			int page = (i - 1) / 12, row = (i - 1) % 12 / 4, column = (i - 1) % 4;
			GameObject entry = Obj(i.ToString("D2"), strip, 6 * page + 1.3f * column - 2, 2 - 1.6f * row);
			entry.AddComponent<blocksMenu>().grayBrain = grayBrain;
			// life1 to life3 sit at x -0.3, 0 and 0.3, y -0.6, under each entry.
			for (int life = 1; life <= 3; life++) Obj("life" + life, entry, 0.3f * life - 0.6f, -0.6f).AddComponent<SpriteRenderer>();
			// The hierarchy is entry/frame/tile, which Program walks from "01"; the tile is tagged
			// "channelWindow".
			GameObject tile = Clickable("tile", Obj("frame", entry));
			tile.tag = "channelWindow";
			blocksLevelSelect select = tile.AddComponent<blocksLevelSelect>();
			select.chanWindowPrefab = window;
			select.levelMusic = levelMusic;
			select.lockedSprite = locked;
			select.swipeLength = 50;
			select.channelList = strip;
			// The tile's children are the levelNumber and highScore texts and three sprites;
			// Program reads highScore after the first tap.
			Text("levelNumber", tile);
			Text("highScore", tile);
			foreach (string part in new[] { "lockImg", "purpleBack", "levelBack" }) Obj(part, tile).AddComponent<SpriteRenderer>();
		}

		Clickable("backButton").AddComponent<backToTitle>();
		GameObject rays = Obj("lightRays");
		// Both ray bones use the same lightRay texture.
		Bones(rays, "Ray1", "lightRay", "Ray2", "lightRay");
		lightRayColors colors = rays.AddComponent<lightRayColors>();
		colors.chan1color1 = new Color(0.3f, 1, 0.3f, 0.5f);
		colors.chan1color2 = new Color(0.6f, 1, 0.2f, 0.5f);
		LoadingScreen();
	}

	/// <summary>
	/// The prefab carries an AudioSource and five 60-second tracks; through the clip cache, these
	/// are the same AudioClip objects that Background gives levelBGandSound.
	/// </summary>
	static GameObject LevelMusic()
	{
		GameObject music = Host.Prefab("levelMusic");
		music.AddComponent<AudioSource>();
		MusicSingletonLevels tracks = music.AddComponent<MusicSingletonLevels>();
		tracks.track1 = Clip("levelTrack1", 60);
		tracks.track2 = Clip("levelTrack2", 60);
		tracks.track3 = Clip("levelTrack3", 60);
		tracks.track4 = Clip("levelTrack4", 60);
		tracks.track5 = Clip("levelTrack5", 60);
		return music;
	}

	static void Level(string name)
	{
		GameObject extendedRules = Obj("extendedRules");
		// The AudioSource has to share the object with soundManager, whose PlaySound plays through
		// GetComponent<AudioSource>() on itself.
		extendedRules.AddComponent<AudioSource>();
		soundManager sounds = extendedRules.AddComponent<soundManager>();
		sounds.fadingBoop = Clip("fadingBoop");
		sounds.bSquish1 = Clip("bSquish1");
		sounds.bSquish2 = Clip("bSquish2");
		sounds.bSquish3 = Clip("bSquish3");
		sounds.bSquish4 = Clip("bSquish4");
		sounds.zSplat = Clip("zSplat");
		sounds.zSquish1 = Clip("zSquish1");
		sounds.zSquish2 = Clip("zSquish2");
		sounds.zSquish3 = Clip("zSquish3");
		sounds.zSquish4 = Clip("zSquish4");
		sounds.crateOpenSFX = Clip("crateOpen");
		sounds.goBoomSFX = Clip("goBoom");
		sounds.tripleBeepSFX = Clip("tripleBeep");

		// AdBanner gets a collider and adFunctions; moveIfNoAds on the pause button keeps a
		// reference to it.
		GameObject adBanner = Clickable("AdBanner");
		adBanner.AddComponent<adFunctions>().URLtext = "market://search?q=zombie+puzzle";
		Obj("InterstitialAdThing").AddComponent<InterstitialAds>();

		GameObject hud = Obj("HUD");
		GameObject pointCount = Text("pointCount", hud);
		// The shadow text is a child of pointCount and carries textShadowGUIText.
		Text("pointCountShadow", pointCount).AddComponent<textShadowGUIText>();
		GameObject[] lives = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// The three HUD lives sit at x 1.5, 2.0 and 2.5, y 4.5; the tally menu receives them
			// as life1 to life3.
			lives[i] = Obj("life" + (i + 1), hud, 1.5f + 0.5f * i, 4.5f);
			lives[i].AddComponent<SpriteRenderer>();
		}
		GameObject pointsIcon = Obj("pointsIcon", hud);
		pointsIcon.AddComponent<SpriteRenderer>();

		GameObject cam = MainCamera(5);
		Sound(cam, "levelCamMusic");
		blockGameRules rules = cam.AddComponent<blockGameRules>();
		cam.AddComponent<CamShake>();
		// Substring(9) drops the nine characters "chan01lvl", leaving the level number n. (n - 1)
		// % 3 cycles the layouts: levels 1, 4, 7 use Layout(0), levels 2, 5, 8 Layout(1), and
		// levels 3, 6, 9 Layout(2).
		cam.AddComponent<BlockManager>().blocks = Layout((int.Parse(name.Substring(9)) - 1) % 3);
		// n % 3 == 2 picks levels 2, 5, 8 and so on, the same levels that use Layout(1). Levels on
		// Layout(2), which also has a RocketBlock, get rocketBlockRules instead.
		Prefabs(cam.GetComponent<BlockManager>(), int.Parse(name.Substring(9)) % 3 == 2);
		// The background comes from a prefab and is handed to blockGameRules as its transform.
		rules.bgPrefab = Background().transform;

		// The tally menu is a child of the HUD and is fully built before it is deactivated further
		// down.
		GameObject tally = Obj("tallyMenu", hud);
		tallyMenu tallyControl = tally.AddComponent<tallyMenu>();
		Bones(tally, "NextButton", "UI_nextButton");
		tally.AddComponent<tallyAni>();
		rules.tallyMenu = tally;
		// levelText has a levelTextShadow child, the same pair the pause menu gets.
		Text("levelTextShadow", Text("levelText", tally));
		GameObject splat = Obj("newHighScoreSplat", tally);
		Sound(splat, "newHighScore");
		splat.SetActive(false);
		// Each of retry, quit and next gets a collider, an AudioSource, and blocksRetryQuitNext
		// with the shared menuTap clip.
		foreach (string button in new[] { "retry", "quit", "next" })
		{
			GameObject b = Clickable(button, tally);
			b.AddComponent<AudioSource>();
			blocksRetryQuitNext control = b.AddComponent<blocksRetryQuitNext>();
			control.menuTap = Clip("menuTap");
			control.tallyMenu = tally;
		}
		tallyControl.life1 = lives[0];
		tallyControl.life2 = lives[1];
		tallyControl.life3 = lives[2];
		tallyControl.finalLife1 = Obj("finalLife1", tally);
		tallyControl.finalLife2 = Obj("finalLife2", tally);
		tallyControl.finalLife3 = Obj("finalLife3", tally);
		tallyControl.pointCount = pointCount;
		tallyControl.pointsIcon = pointsIcon;
		tallyControl.finalScore = Text("finalScore", tally).GetComponent<GUIText>();
		tallyControl.highestScore = Text("highestScore", tally).GetComponent<GUIText>();
		// This lookup needs the button loop above to have already created "next" under the tally.
		tallyControl.nextLevel = tally.transform.FindChild("next").gameObject;
		tallyControl.rules = cam;
		tallyControl.levelFailed = Obj("levelFailed", tally);
		tallyControl.levelCleared = Obj("levelCleared", tally);
		tallyControl.tallyMenuAni = tally;
		// The check skips next, which already has an AudioSource from the button loop, so no
		// object ends up with two; all six start inactive.
		foreach (GameObject hidden in new[] { tallyControl.finalLife1, tallyControl.finalLife2, tallyControl.finalLife3, tallyControl.levelFailed, tallyControl.levelCleared, tallyControl.nextLevel })
		{
			if (hidden.GetComponent<AudioSource>() == null) hidden.AddComponent<AudioSource>();
			hidden.SetActive(false);
		}

		// The pause menu's buttons use MeshCollider rather than BoxCollider2D. Each
		// pauseMenuButton gets the bone animation, the level camera as gameRules, and the zDeath
		// clip.
		GameObject pauseMenu = Obj("pauseMenu");
		BoneAnimation pauseAni = Bones(pauseMenu, "SoundButton", "UI_soundButtonICON", "MusicButton", "UI_musicButtonICON", "VibrateButton", "UI_vibrateButtonICON");
		Text("levelTextShadow", Text("levelText", pauseMenu));
		foreach (string button in new[] { "menuButton", "retryButton", "soundButton", "musicButton", "vibrationButton" })
		{
			GameObject b = Obj(button, pauseMenu);
			b.AddComponent<MeshCollider>();
			pauseMenuButton control = b.AddComponent<pauseMenuButton>();
			control.pauseAni = pauseAni;
			control.gameRules = cam;
			control.zDeath = Clip("zDeath");
		}
		GameObject pauseButton = Clickable("pauseButton", hud);
		pauseButton.AddComponent<AudioSource>();
		pauseGame pause = pauseButton.AddComponent<pauseGame>();
		pause.pauseMenu = pauseMenu;
		pause.menuTap = Clip("menuTap");
		moveIfNoAds move = pauseButton.AddComponent<moveIfNoAds>();
		move.adBanner = adBanner;
		move.newY = 4.6f;
		// Both menus are switched off only after every reference is wired, and pauseGame and
		// tallyMenu keep them by reference; Program finds pauseMenu by name only after the pause
		// tap.
		pauseMenu.SetActive(false);
		tally.SetActive(false);

		GameObject tutorial = Obj("blockTutorial");
		tutorial.AddComponent<SpriteRenderer>();
		// tutorialCheck on the tutorial holds the tally, and blockTutOff on the tally holds the
		// tutorial.
		Obj("tutorialCheck", tutorial).AddComponent<tutorialCheck>().tallyMenu = tally;
		tally.AddComponent<blockTutOff>().blockTut = tutorial;

		Obj("platGraphic", null, 0, -0.5f).AddComponent<SpriteRenderer>();
		// Two collider-only objects: destroyWall below the platform at y -7 and rocketWall above
		// at y 8.
		Clickable("destroyWall", null, 0, -7);
		Clickable("rocketWall", null, 0, 8);
		GameObject loading = LoadingScreen();
		// Unlike the title and channel screens, the level's loading screen gets newLevelLoaded and
		// has loadingAni active from the start.
		loading.AddComponent<newLevelLoaded>();
		loading.transform.FindChild("loadingAni").gameObject.SetActive(true);
	}

	static GameObject Clickable(string name, GameObject parent, float x, float y)
	{
		// The position is set after the two-argument Clickable, which leaves the object at its
		// parent's origin.
		GameObject go = Clickable(name, parent);
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static GameObject Background()
	{
		// The prefab sits at z 5. levelBGandSound gets five music tracks, six background sprites,
		// and five background and five platform colors.
		GameObject bg = Host.Prefab("levelBG");
		bg.transform.localPosition = new Vector3(0, 0, 5);
		bg.AddComponent<SpriteRenderer>();
		levelBGandSound look = bg.AddComponent<levelBGandSound>();
		look.musicTrack1 = Clip("levelTrack1", 60);
		look.musicTrack2 = Clip("levelTrack2", 60);
		look.musicTrack3 = Clip("levelTrack3", 60);
		look.musicTrack4 = Clip("levelTrack4", 60);
		look.musicTrack5 = Clip("levelTrack5", 60);
		look.bgIMG01 = new Sprite("bg01");
		look.bgIMG02 = new Sprite("bg02");
		look.bgIMG03 = new Sprite("bg03");
		look.bgIMG04 = new Sprite("bg04");
		look.bgIMG05 = new Sprite("bg05");
		look.bgIMG06 = new Sprite("bg06");
		look.bgColor01 = new Color32(200, 230, 255, 255);
		look.bgColor02 = new Color32(255, 220, 200, 255);
		look.bgColor03 = new Color32(220, 255, 200, 255);
		look.bgColor04 = new Color32(240, 200, 255, 255);
		look.bgColor05 = new Color32(255, 250, 200, 255);
		look.platformColor01 = new Color32(60, 90, 120, 255);
		look.platformColor02 = new Color32(120, 80, 60, 255);
		look.platformColor03 = new Color32(70, 120, 60, 255);
		look.platformColor04 = new Color32(100, 60, 120, 255);
		look.platformColor05 = new Color32(120, 110, 60, 255);
		return bg;
	}

	static BlockTemplate Block(BlockTemplate.BlockType type, BlockTemplate.ShapeType shape, float x, float y = 1, float rotation = 0)
	{
		// y is stored as onFloor and defaults to 1; rotation defaults to 0.
		return new BlockTemplate { blockType = type, shapeType = shape, rowPosition = x, onFloor = y, blockRotation = rotation };
	}

	// Three small layouts of our own, repeated across the levels; together they use every block type.
	public static BlockTemplate[] Layout(int which)
	{
		BlockTemplate.BlockType zombie = BlockTemplate.BlockType.Zombie, brain = BlockTemplate.BlockType.Brain;
		// which = 0 or 1 picks the first two layouts, and any other value, negatives included,
		// returns the third; Level's (n - 1) % 3 stays within 0 to 2.
		if (which == 0)
			return new[] {
				Block(zombie, BlockTemplate.ShapeType.SmallSquare, -2),
				Block(zombie, BlockTemplate.ShapeType.Rectangle, 0),
				Block(zombie, BlockTemplate.ShapeType.BigSquare, 2, 3),
				Block(brain, BlockTemplate.ShapeType.SmallSquare, -1, 3),
				Block(brain, BlockTemplate.ShapeType.Triangle, 1, 3, 90),
				Block(brain, BlockTemplate.ShapeType.Rectangle, 0, 5),
				Block(BlockTemplate.BlockType.Static, BlockTemplate.ShapeType.RectangleLongest, 0, -1),
				Block(BlockTemplate.BlockType.Crate, BlockTemplate.ShapeType.SmallSquare, 3),
			};
		if (which == 1)
			return new[] {
				new BlockTemplate { blockType = BlockTemplate.BlockType.GoBoom, rowPosition = 0, boomTimer = 3 },
				Block(zombie, BlockTemplate.ShapeType.SmallSquare, -2),
				Block(zombie, BlockTemplate.ShapeType.LShape, 2),
				Block(zombie, BlockTemplate.ShapeType.SmallSquare, -1, 5),
				Block(brain, BlockTemplate.ShapeType.RectangleLonger, 0, 3),
				Block(BlockTemplate.BlockType.IceBlock, BlockTemplate.ShapeType.SmallSquare, -3, 3),
				Block(BlockTemplate.BlockType.RocketBlock, BlockTemplate.ShapeType.SmallSquare, 3, 3),
				Block(BlockTemplate.BlockType.Static, BlockTemplate.ShapeType.BigSquare, 0, -1),
			};
		return new[] {
			Block(BlockTemplate.BlockType.Fading, BlockTemplate.ShapeType.SmallSquare, -2),
			Block(BlockTemplate.BlockType.Fading, BlockTemplate.ShapeType.RectangleLonger, 0, 3),
			Block(BlockTemplate.BlockType.RocketBlock, BlockTemplate.ShapeType.SmallSquare, 2),
			Block(zombie, BlockTemplate.ShapeType.Triangle, 0),
			Block(zombie, BlockTemplate.ShapeType.RectangleLongest, 0, 5),
			Block(brain, BlockTemplate.ShapeType.LShape, 1, 3),
			Block(BlockTemplate.BlockType.Crate, BlockTemplate.ShapeType.Triangle, 3),
			Block(BlockTemplate.BlockType.Crate, BlockTemplate.ShapeType.Rectangle, -3, 3),
		};
	}

	static GameObject Effect(string name, float tillDeath)
	{
		// Each effect prefab gets a sprite and destroyEffect with the given tillDeath; all three
		// bits effects use 1.
		GameObject effect = Host.Prefab(name);
		effect.AddComponent<SpriteRenderer>();
		effect.AddComponent<destroyEffect>().tillDeath = tillDeath;
		return effect;
	}

	static GameObject Ani(string name, params string[] bones)
	{
		// Makes the animation prefab that a block's aniPrefab points to: a Renderer plus the
		// paired bones.
		GameObject ani = Host.Prefab(name);
		ani.AddComponent<Renderer>();
		Bones(ani, bones);
		return ani;
	}

	// Every prefab BlockManager spawns, with the effects their blockRules instantiate. A level
	// whose rocket is rBlock's gets that rocket, the others rocketBlockRules'.
	static void Prefabs(BlockManager blocks, bool rBlockRocket)
	{
		// splatter, newPoints, explodeEffect, frozenScreen and the bits effects are made once per
		// level and shared by every block prefab.
		GameObject splatter = Host.Prefab("splatter");
		splatter.AddComponent<SpriteRenderer>();
		splatter.AddComponent<splatterRules>();
		GameObject newPoints = Host.Prefab("newPoints");
		newPoints.AddComponent<TextMesh>();
		pointText text = newPoints.AddComponent<pointText>();
		text.plusColor = new Color(0.2f, 1, 0.2f);
		text.minusColor = new Color(1, 0.2f, 0.2f);
		GameObject flash = Host.Prefab("expFlash");
		flash.AddComponent<SpriteRenderer>();
		GameObject explodeEffect = Host.Prefab("explodeEffect");
		// explodeEffect holds the flash prefab rather than a flash of its own.
		explodeEffect.AddComponent<explodeFlash>().expFlash = flash;
		GameObject frozenScreen = Host.Prefab("frozenScreen");
		// frozenScreen gets timeTilNormal 5 and a frost child carrying iceBlockMelt.
		frozenScreen.AddComponent<iceBlockFreeze>().timeTilNormal = 5;
		Obj("frost", frozenScreen).AddComponent<iceBlockMelt>();
		GameObject zombieAni = Ani("zombieAni", "Mouth", "mouthOpen", "Eyes", "zombieEyes");
		zombieAni.AddComponent<zMannerisms>();
		zombieAni.AddComponent<zombieEyes>();
		GameObject brainAni = Ani("brainAni", "Vein", "vein", "Vein2", "vein");
		// brainAni has two vein bones, matching twoVein.
		brainAni.AddComponent<bTwitchings>().twoVein = true;
		GameObject blockAni = Ani("blockAni", "Block", "block");

		GameObject grossBitsB = Effect("grossBitsB", 1), grossBitsZ = Effect("grossBitsZ", 1), crateBits = Effect("crateBits", 1);
		// Each block prefab gets a Rigidbody2D, a BoxCollider2D of w by h, and blockRules with its
		// animation prefab, its point worth and the shared effect prefabs.
		System.Func<string, string, float, float, GameObject, int, GameObject> block = (name, tag, w, h, ani, worth) =>
		{
			GameObject p = Host.Prefab(name);
			p.tag = tag;
			p.AddComponent<Rigidbody2D>();
			p.AddComponent<BoxCollider2D>().size = new Vector2(w, h);
			blockRules r = p.AddComponent<blockRules>();
			r.aniPrefab = ani;
			r.pointWorth = worth;
			r.splatter = splatter;
			r.newPoints = newPoints;
			r.grossBitsB = grossBitsB;
			r.grossBitsZ = grossBitsZ;
			r.crateBits = crateBits;
			r.explodeEffect = explodeEffect;
			r.frozenScreen = frozenScreen;
			return p;
		};
		// sizes[s] is the collider width and height for shapes[s]; the triangle uses a 1 by 1 box
		// and the Lshape 2 by 2.
		float[,] sizes = { { 1, 1 }, { 2, 2 }, { 2, 1 }, { 3, 1 }, { 4, 1 }, { 1, 1 }, { 2, 2 } };
		string[] shapes = { "smallSquare", "bigSquare", "rectangle", "rectangleLonger", "rectangleLongest", "triangle", "Lshape" };
		GameObject[][] made = new GameObject[4][];
		string[] kinds = { "Zombie", "Brain", "Static", "Fading" };
		string[] tags = { "badBlock", "goodBlock", "static", "fadingBlock" };
		for (int k = 0; k < 4; k++)
		{
			made[k] = new GameObject[7];
			for (int s = 0; s < 7; s++)
			{
				// Zombies use zombieAni, brains brainAni, and both Static and Fading use blockAni.
				GameObject ani = k == 0 ? zombieAni : k == 1 ? brainAni : blockAni;
				// Names join shape and kind, as in "bigSquareZombie". s == 1 is bigSquare, worth
				// 40; every other shape is worth 10.
				made[k][s] = block(shapes[s] + kinds[k], tags[k], sizes[s, 0], sizes[s, 1], ani, s == 1 ? 40 : 10);
				// Only the Fading kind gets the chitter sound and fadingBlock with timeToDie 8.
				if (k == 3)
				{
					Sound(made[k][s], "chitter");
					made[k][s].AddComponent<fadingBlock>().timeToDie = 8;
				}
			}
		}
		// Crates use the first five shapes only, are tagged "crate" and worth 0. Each one holds
		// the small zombie and small brain squares as zPrefab and bPrefab.
		GameObject[] crates = new GameObject[5];
		for (int s = 0; s < 5; s++)
		{
			crates[s] = block(shapes[s] + "Crate", "crate", sizes[s, 0], sizes[s, 1], blockAni, 0);
			crates[s].GetComponent<blockRules>().zPrefab = made[0][0];
			crates[s].GetComponent<blockRules>().bPrefab = made[1][0];
		}
		// made[k][s] is kind k (Zombie, Brain, Static, Fading) in shape s, in the order of shapes.
		blocks.smallZombieSquare = made[0][0]; blocks.bigZombieSquare = made[0][1]; blocks.rectangleZombie = made[0][2];
		blocks.rectangleZombieLonger = made[0][3]; blocks.rectangleZombieLongest = made[0][4]; blocks.triangleZombie = made[0][5]; blocks.LshapeZombie = made[0][6];
		blocks.smallBrainSquare = made[1][0]; blocks.bigBrainSquare = made[1][1]; blocks.rectangleBrain = made[1][2];
		blocks.rectangleBrainLonger = made[1][3]; blocks.rectangleBrainLongest = made[1][4]; blocks.triangleBrain = made[1][5]; blocks.LshapeBrain = made[1][6];
		blocks.smallStaticSquare = made[2][0]; blocks.bigStaticSquare = made[2][1]; blocks.rectangleStatic = made[2][2];
		blocks.rectangleStaticLonger = made[2][3]; blocks.rectangleStaticLongest = made[2][4]; blocks.triangleStatic = made[2][5]; blocks.LshapeStatic = made[2][6];
		blocks.smallFadingSquare = made[3][0]; blocks.bigFadingSquare = made[3][1]; blocks.rectangleFading = made[3][2];
		blocks.rectangleFadingLonger = made[3][3]; blocks.rectangleFadingLongest = made[3][4]; blocks.triangleFading = made[3][5]; blocks.LshapeFading = made[3][6];
		blocks.smallCrateSquare = crates[0]; blocks.bigCrateSquare = crates[1]; blocks.rectangleCrate = crates[2];
		blocks.rectangleCrateLonger = crates[3]; blocks.rectangleCrateLongest = crates[4];

		// goBoom has its own animation prefab with a TimerBone, and the ice block gets iceBlock
		// with speed 0.5.
		blocks.goBoom = block("goBoom", "goBoom", 1, 1, Ani("goBoomAni", "TimerBone", "goBoomTimer0"), 0);
		GameObject ice = block("iceBlock", "iceBlock", 1, 1, blockAni, 0);
		ice.AddComponent<iceBlock>().speed = 0.5f;
		blocks.iceBlock = ice;
		// The rocket is built outside the block helper, so it has no blockRules. With rBlock, its
		// bones sit on a child named "Ani"; otherwise rocketBlockRules gets a separate rocketAni
		// prefab.
		GameObject rocket = Host.Prefab("rocketBlock");
		rocket.AddComponent<Rigidbody2D>();
		rocket.AddComponent<BoxCollider2D>();
		if (rBlockRocket)
		{
			Bones(Obj("Ani", rocket), "Rocket", "rocket");
			rocket.AddComponent<rBlock>();
		}
		else rocket.AddComponent<rocketBlockRules>().aniPrefab = Ani("rocketAni", "Rocket", "rocket");
		blocks.rocketBlock = rocket;
	}
}
