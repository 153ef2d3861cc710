/*
 * Checks the ad scripts and the screen-dependent layout scripts by loading scenes, driving the
 * host with taps and timed runs, and reading the resulting objects, logs and saved settings. Ad
 * checks read the AdMobAndroid records and the host's records: the banner description, the links
 * opened, the log lines and the count of interstitials shown. Layout checks set Screen.width and
 * Screen.height and then build a fresh component with Place, so each one reads the new screen. A
 * PlayerPrefs value written partway through a test, such as noAds, still holds for the steps after
 * it.
 */
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

public class AdsAndLayoutTests : GameTest
{
	// Places a component on a new object of the current scene, its fields set before it wakes.
	static T Place<T>(string name, System.Action<T> setup = null) where T : Component
	{
		T placed = null;
		Host.Build(() =>
		{
			placed = new GameObject(name).AddComponent<T>();
			if (setup != null) setup(placed);
		});
		Host.Step(0.02f);
		return placed;
	}

	[Fact]
	public void BannerShowsUntilAdsAreRemovedAndOpensItsLink()
	{
		EnterLevel(1);
		// Entering a level with ads allowed creates a smart banner at the top centre with the
		// placeholder unit id.
		Assert.Equal("YOUR_ADMOB_BANNER_UNIT_ID smartBanner TopCenter", AdMobAndroid.banner);
		// Tapping the banner object opens one store search link, and the host records it in
		// openedURLs.
		Host.Tap(Find("AdBanner"));
		Assert.Equal(new[] { "market://search?q=zombie+puzzle" }, Host.openedURLs);
		// While the banner shows, the pause button sits somewhere other than 4.6. After noAds is
		// set, the same check expects exactly 4.6.
		float y = Find("pauseButton").transform.localPosition.y;
		Assert.NotEqual(4.6f, y);

		// With noAds at 1, re-entering the level neither creates the banner nor leaves an AdBanner
		// object in the scene.
		PlayerPrefs.SetInt("noAds", 1);
		EnterLevel(1);
		Assert.Null(AdMobAndroid.banner);
		Assert.Null(Find("AdBanner"));
		Assert.Equal(4.6f, Find("pauseButton").transform.localPosition.y);
	}

	[Fact]
	public void AdLogsSayWhenAdsAreNotSetUp()
	{
		Host.Load("blocksTitle");
		Place<AdManager>("ads");
		// Only the AdManager writes the log line. A displayAds with no saved charSex writes
		// nothing. With charSex "f", a new one writes the line, bringing the count to 2.
		// checkRemove adds a line only once ppAds is 1, bringing the count to 3.
		Assert.Single(Host.log, l => l.StartsWith("Ads not set up"));
		Place<displayAds>("display");
		Assert.Single(Host.log, l => l.StartsWith("Ads not set up"));
		PlayerPrefs.SetString("charSex", "f");
		displayAds display = Place<displayAds>("display");
		Assert.Equal(2, Host.log.Count(l => l.StartsWith("Ads not set up")));
		display.checkRemove();
		Assert.Equal(2, Host.log.Count(l => l.StartsWith("Ads not set up")));
		PlayerPrefs.SetInt("ppAds", 1);
		display.checkRemove();
		Assert.Equal(3, Host.log.Count(l => l.StartsWith("Ads not set up")));
	}

	/// <summary>
	/// Counts interstitial requests through the host log, which is not cleared between levels
	/// within one test.
	/// </summary>
	static int Requests() { return Host.log.Count(l => l.StartsWith("AdMobAndroid.requestInterstitial")); }

	[Fact]
	public void InterstitialIsRequestedOnceShownAtTheTallyAndAskedAgainWhenNoneCame()
	{
		EnterLevel(1);
		InterstitialAds ads = Find("InterstitialAdThing").GetComponent<InterstitialAds>();
		// Over 299 s in one-second steps no request is made. Two more seconds make the request and
		// the test ad becomes ready, so the request lands between 299 and 301 s.
		Host.Run(299, 1);
		Assert.False(ads.requested);
		Host.Run(2, 1);
		Assert.True(AdMobAndroid.isInterstitialReady());
		// Ten further seconds add no second request.
		Host.Run(10, 1);
		Assert.Equal(1, Requests());
		// Tapping every zombie ends the round. Within 2 s the tally shows the ready interstitial
		// once, sets the ad timer back below 5 and turns off the banner's collider so the banner
		// can't be tapped behind the ad.
		foreach (GameObject zombie in GameObject.FindGameObjectsWithTag("badBlock")) Host.Tap(zombie);
		Host.Run(2);
		Assert.Equal(1, AdMobAndroid.interstitialsShown);
		Assert.True(ads.timer < 5);
		Assert.False(Find("AdBanner").GetComponent<Collider2D>().enabled);

		// With fill off, requests get no ad. showEvery 10 brings this level's request within 25 s.
		AdMobAndroid.fill = false;
		EnterLevel(1);
		ads = Find("InterstitialAdThing").GetComponent<InterstitialAds>();
		ads.showEvery = 10;
		Host.Run(25, 1);
		Assert.True(ads.requested);
		foreach (GameObject zombie in GameObject.FindGameObjectsWithTag("badBlock")) Host.Tap(zombie);
		Host.Run(2);
		// The tally finds no ad, so the request stays pending. The count is 2: one from the first
		// level and one here.
		Assert.True(ads.requested);
		Assert.Equal(2, Requests());
		Host.Run(6, 1);
		// Calling displayInterstitial with no ad makes a third request within a second and turns
		// the banner's collider back on.
		ads.displayInterstitial();
		Host.Run(1, 1);
		Assert.Equal(3, Requests());
		Assert.True(Find("AdBanner").GetComponent<Collider2D>().enabled);
	}

	[Fact]
	public void DeviceBandsMoveAndScaleTheFirstFittingBand()
	{
		Host.Load("blocksTitle");
		System.Action<deviceDetectGFX> bands = d =>
		{
			d.pos16_9 = new Vector3(1, 2, 0);
			d.pos4_3 = new Vector3(3, 4, 0);
			d.scale4_3 = new Vector2(2, 2);
			d.adThing = true;
		};
		Transform tall = Place("badge", bands).transform;
		Assert.Equal(new Vector3(1, 2, 0), tall.localPosition);
		Assert.Equal(Vector3.one, tall.localScale);
		Screen.width = 768;
		Screen.height = 1024;
		Transform ipad = Place("badge", bands).transform;
		Assert.Equal(new Vector3(3, 4, 0), ipad.localPosition);
		Assert.Equal(new Vector3(2, 2, 0), ipad.localScale);
		// With adThing set and noAds at 1, the 4:3 y drops to 0, giving (3, 0, 0).
		PlayerPrefs.SetInt("noAds", 1);
		Assert.Equal(new Vector3(3, 0, 0), Place("badge", bands).transform.localPosition);
		Screen.width = 1000;
		Screen.height = 1700;
		// With no bands filled in, the position depends on the object's name: at 1000 by 1700,
		// "pauseButton" moves to (2.55, 3.46), while "badge" stays at zero.
		Assert.Equal(new Vector3(2.55f, 3.46f, 0), Place<deviceDetectGFX>("pauseButton").transform.localPosition);
		Assert.Equal(Vector3.zero, Place<deviceDetectGFX>("badge").transform.localPosition);
	}

	[Fact]
	public void CameraPlacementAndOrthoSizeFollowTheAspect()
	{
		Host.Load("blocksTitle");
		System.Action<deviceDetectCAM> cam = c =>
		{
			c.gameObject.AddComponent<Camera>();
			c.iP5position = new Vector3(0, 1, -10);
			c.iP5camOrthoSize = 6;
			c.iPadPos = new Vector3(0, -1, -10);
			c.iPADcamOrthoSize = 4;
		};
		Assert.Equal(6, Place("cam", cam).GetComponent<Camera>().orthographicSize);
		Screen.width = 768;
		Screen.height = 1024;
		deviceDetectCAM ipad = Place("cam", cam);
		Assert.Equal(new Vector3(0, -1, -10), ipad.transform.position);
		Assert.Equal(4, ipad.GetComponent<Camera>().orthographicSize);
		Screen.width = 640;
		Screen.height = 960;
		Assert.Equal(5, Place("cam", cam).GetComponent<Camera>().orthographicSize);

		// setOrthoSize gives 5 at 640 by 960 in portrait and 6 at 1024 by 768 in landscape.
		System.Action<setOrthoSize> ortho = o => o.gameObject.AddComponent<Camera>();
		Assert.Equal(5, Place("cam", ortho).GetComponent<Camera>().orthographicSize);
		Screen.width = 1024;
		Screen.height = 768;
		Assert.Equal(6, Place("cam", ortho).GetComponent<Camera>().orthographicSize);
	}

	[Fact]
	public void QualityAndFontFollowTheScreen()
	{
		Host.Load("chan01lvl01");
		// Each row gives width, height and the quality level that screen should choose.
		int[][] screens = { new[] { 640, 1136, 7 }, new[] { 1024, 768, 6 }, new[] { 480, 320, 8 } };
		foreach (int[] s in screens)
		{
			Screen.width = s[0];
			Screen.height = s[1];
			Place<setQuality>("quality");
			Assert.Equal(s[2], QualitySettings.GetQualityLevel());
		}
		System.Action<setFontSize> fonts = f =>
		{
			f.gameObject.AddComponent<GUIText>().anchor = TextAnchor.MiddleLeft;
			f.diffIPADfont = true;
			f.iPadAlternateFont2048 = new Font("ipad2048");
			f.retinaAnd6Psize = new Font("retina");
			f.iPhone6size = new Font("iPhone6");
			f.editorSize = new Font("editor");
		};
		// A height of 2048 picks the iPad font and also moves the anchor from MiddleLeft to
		// UpperLeft.
		Screen.height = 2048;
		GUIText text = Place("font", fonts).GetComponent<GUIText>();
		Assert.Equal("ipad2048", text.font.name);
		Assert.Equal(TextAnchor.UpperLeft, text.anchor);
		Screen.height = 2208;
		Assert.Equal("retina", Place("font", fonts).GetComponent<GUIText>().font.name);
		Screen.height = 1334;
		Assert.Equal("iPhone6", Place("font", fonts).GetComponent<GUIText>().font.name);
		// Screen.width is still 480 from the last quality row. In this scene and at height 480,
		// the editor font is used and the anchor stays MiddleLeft.
		Host.Load("blocksTitle");
		Screen.height = 480;
		text = Place("font", fonts).GetComponent<GUIText>();
		Assert.Equal("editor", text.font.name);
		Assert.Equal(TextAnchor.MiddleLeft, text.anchor);
	}

	[Fact]
	public void ShadowsCopyTheirParentAndColoursTint()
	{
		Host.Load("blocksTitle");
		Transform parent = null;
		// The shadow's parent is set inside setup, so the shadow copies the parent's "Zombies"
		// text when it starts.
		textShadow shadow = Place<textShadow>("shadow", s =>
		{
			parent = new GameObject("label").transform;
			parent.gameObject.AddComponent<TextMesh>().text = "Zombies";
			s.transform.parent = parent;
			s.gameObject.AddComponent<TextMesh>();
		});
		Assert.Equal("Zombies", shadow.GetComponent<TextMesh>().text);
		fontColor tint = Place<fontColor>("tinted", f =>
		{
			f.gameObject.AddComponent<GUIText>();
			f.bi = new Color(1, 0, 0);
		});
		// fontColor tints the GUIText's material with its bi colour.
		Assert.Equal(new Color(1, 0, 0), tint.GetComponent<GUIText>().material.color);
	}

	[Fact]
	public void FollowersTrackTheirTargets()
	{
		Host.Load("blocksTitle");
		Transform target = new GameObject("target").transform;
		target.position = new Vector3(1, 2, 3);
		// A 90-degree turn about y takes forward (0, 0, 1) to (1, 0, 0). A follower that faces
		// forward therefore gets forward.x of 1.
		target.rotation = Quaternion.Euler(0, 90, 0);
		FollowTransform follow = Place<FollowTransform>("follower", f => { f.targetTransform = target; f.faceForward = true; });
		Assert.Equal(target.position, follow.transform.position);
		Assert.Equal(1, follow.transform.forward.x, 3);
		// It eases over its 0.3 s smooth time: one frame moves it only a little.
		SmoothFollow2D smooth = Place<SmoothFollow2D>("smooth", f => { f.target = target; f.offset = 1; });
		Host.Step(0.02f);
		float y = smooth.transform.position.y;
		Assert.InRange(y, 0.01f, 0.1f);
		// After 3 s of 0.02 s frames, y settles at 3. x stays 0 although the target is at x 1, so
		// only y is followed.
		Host.Run(3, 0.02f);
		Assert.Equal(3, smooth.transform.position.y, 2);
		Assert.Equal(0, smooth.transform.position.x);
	}

	[Fact]
	public void KeptObjectsSurviveLoadsAndACopyRemovesItself()
	{
		Host.Load("blocksTitle");
		System.Action<dontDestroyThis> keeper = k => k.gameObject.tag = "keeper";
		dontDestroyThis kept = Place("keeper", keeper);
		Host.Load("chan01");
		Host.Step(0.05f);
		Assert.NotNull(kept);
		dontDestroyThis copy = Place("keeper", keeper);
		// Uses == rather than Assert.Null, so the check goes through the engine's object equality,
		// which can report a destroyed object as null while the C# reference is not.
		Assert.True(copy == null);
		Assert.NotNull(kept);
		// A discInstance on the object marks the SmoothMoves sprite beside it as disconnected.
		SmoothMoves.Sprite sprite = Place<discInstance>("sprite", d => d.gameObject.AddComponent<SmoothMoves.Sprite>()).GetComponent<SmoothMoves.Sprite>();
		Assert.True(sprite.disconnected);
	}
}
