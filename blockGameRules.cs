/*
 * Runs the rules for one block-clearing level: score, lives, sound and vibration settings, when
 * the level is over, and bomb countdowns. Awake reads the saved settings and creates the
 * background, and Start finds the on-screen objects and the tagged blocks. After game over, Update
 * opens the tally menu. Once Main is called, checkCount rescans the blocks every half second.
 * Scoring methods change points and lives and play sounds through the soundManager on the
 * extendedRules object. The checkBooms coroutine moves each bomb's countdown one step.
 */
using System;
using System.Collections.Generic;
using SmoothMoves;
using UnityEngine;

[Serializable]
public class blockGameRules : MonoBehaviour
{
	public GameObject[] gos;

	public GameObject[] gos2;

	private GameObject pointsText;

	private GameObject life1;

	private GameObject life2;

	private GameObject life3;

	public GameObject tallyMenu;

	public int points;

	public int lives;

	public bool gameover;

	public float timer;

	public float maxTimer;

	public bool audioEnabled = true;

	public bool vibrateEnabled = true;

	public Transform bgPrefab;

	public GameObject extraRules;

	public bool restartingLevel;

	public virtual void Awake()
	{
		extraRules = GameObject.Find("extendedRules");
		UnityEngine.Object.Instantiate(bgPrefab, bgPrefab.localPosition, Quaternion.identity);
		// Each setting defaults to "On", so a key that was never saved leaves that feature
		// enabled.
		if (PlayerPrefs.GetString("soundSetting", "On") == "Off")
		{
			audioEnabled = false;
		}
		if (PlayerPrefs.GetString("musicSetting", "On") == "Off")
		{
			// disableMusic needs an object named levelMusic(Clone) to exist already when Awake
			// runs.
			disableMusic();
		}
		if (PlayerPrefs.GetString("vibrationSetting", "On") == "Off")
		{
			vibrateEnabled = false;
		}
	}

	public virtual void Start()
	{
		life1 = GameObject.Find("life1");
		life2 = GameObject.Find("life2");
		life3 = GameObject.Find("life3");
		lives = 3;
		pointsText = GameObject.Find("pointCount");
		gos = GameObject.FindGameObjectsWithTag("badBlock");
		gos2 = GameObject.FindGameObjectsWithTag("fadingBlock");

		// Saves 0 under the level's name only if nothing is stored there yet, so an existing value
		// is kept.
		if (!PlayerPrefs.HasKey(Application.loadedLevelName))
		{
			PlayerPrefs.SetInt(Application.loadedLevelName, 0);
		}
	}

	public virtual void Update()
	{
		// points can go out of range between frames and is only clamped here. For example, 30
		// points minus a 40-point good block gives -10, which is stored and shown as 0.
		points = Mathf.Clamp(points, 0, 9999);
		pointsText.GetComponent<GUIText>().text = string.Empty + points;
		lives = Mathf.Clamp(lives, 0, 3);
		// While a restart is in progress, the score still updates but the tally menu is never
		// opened.
		if (restartingLevel) return;
		// When the level ends with lives left, the menu waits until 0.45 s pass with no resetTimer
		// call. maxTimer is never cleared here, so the menu opens after 15 s even if resets keep
		// coming.
		if (!tallyMenu.activeSelf && gameover && lives != 0)
		{
			timer += Time.deltaTime;
			maxTimer += Time.deltaTime;
			if (timer > 0.45f || maxTimer > 15f)
			{
				tallyMenu.SetActive(true);
			}
		}
		else if (gameover && lives == 0)
		{
			tallyMenu.SetActive(true);
		}
	}

	/// <summary>
	/// Clearing timer puts off the end-of-level tally menu. It does not reset the 15-second cap in
	/// maxTimer.
	/// </summary>
	public virtual void resetTimer()
	{
		timer = 0f;
	}

	public virtual void checkCount()
	{
		gos = GameObject.FindGameObjectsWithTag("badBlock");
		gos2 = GameObject.FindGameObjectsWithTag("fadingBlock");
		// Game over is set once, when no lives remain or when no badBlock or fadingBlock objects
		// are left. It is never cleared here.
		if (!gameover && (lives <= 0 || (gos.Length <= 0 && gos2.Length <= 0)))
		{
			gameover = true;
		}
	}

	public virtual void playBrainSFX()
	{
		// The integer Range excludes its upper bound, so num is 1, 2 or 3.
		int num = UnityEngine.Random.Range(1, 4);
		soundManager soundManager = (soundManager)extraRules.GetComponent(typeof(soundManager));
		switch (num)
		{
		case 1:
			soundManager.PlaySound(soundManager.bSquish1);
			break;
		case 2:
			soundManager.PlaySound(soundManager.bSquish2);
			break;
		case 3:
			soundManager.PlaySound(soundManager.bSquish3);
			break;
		}
	}

	public virtual void playBrainSFXBig()
	{
		soundManager soundManager = (soundManager)extraRules.GetComponent(typeof(soundManager));
		soundManager.PlaySound(soundManager.bSquish4);
	}

	public virtual void playZombieSFX()
	{
		int num = UnityEngine.Random.Range(1, 4);
		soundManager soundManager = (soundManager)extraRules.GetComponent(typeof(soundManager));
		switch (num)
		{
		case 1:
			soundManager.PlaySound(soundManager.zSplat);
			soundManager.PlaySound(soundManager.zSquish1);
			break;
		case 2:
			soundManager.PlaySound(soundManager.zSplat);
			soundManager.PlaySound(soundManager.zSquish2);
			break;
		case 3:
			soundManager.PlaySound(soundManager.zSplat);
			soundManager.PlaySound(soundManager.zSquish3);
			break;
		}
	}

	public virtual void playZombieSFXBig()
	{
		soundManager soundManager = (soundManager)extraRules.GetComponent(typeof(soundManager));
		soundManager.PlaySound(soundManager.zSplat);
		soundManager.PlaySound(soundManager.zSquish4);
	}

	/// <summary>
	/// Blocks worth 40 or more get the big sound. The score loses bPoints, and the highest life
	/// icon still showing is hidden: life3 first, then life2, then life1.
	/// </summary>
	public virtual void goodBlockDown(int bPoints)
	{
		if (audioEnabled && bPoints >= 40)
		{
			playBrainSFXBig();
		}
		else if (audioEnabled)
		{
			playBrainSFX();
		}
		points -= bPoints;
		lives--;
		if (life3.activeSelf)
		{
			life3.SetActive(false);
		}
		else if (life2.activeSelf)
		{
			life2.SetActive(false);
		}
		else if (life1.activeSelf)
		{
			life1.SetActive(false);
		}
	}

	public virtual void crateOpen()
	{
		if (audioEnabled)
		{
			soundManager soundManager = (soundManager)extraRules.GetComponent(typeof(soundManager));
			soundManager.PlaySound(soundManager.crateOpenSFX);
		}
	}

	/// <summary>
	/// Adds zPoints to the score. Values of 40 or more play the big splat.
	/// </summary>
	public virtual void badBlockDown(int zPoints)
	{
		if (audioEnabled && zPoints >= 40)
		{
			playZombieSFXBig();
		}
		else if (audioEnabled)
		{
			playZombieSFX();
		}
		points += zPoints;
	}

	public virtual void bombExplode()
	{
		// Vibration and sound each follow their own saved setting.
		if (vibrateEnabled)
		{
			Handheld.Vibrate();
		}
		if (audioEnabled)
		{
			soundManager soundManager = (soundManager)extraRules.GetComponent(typeof(soundManager));
			soundManager.PlaySound(soundManager.goBoomSFX);
		}
	}

	public virtual void disableMusic()
	{
		GameObject.Find("levelMusic(Clone)").GetComponent<AudioSource>().volume = 0f;
	}

	public virtual void enableMusic(float volLvl)
	{
		GameObject.Find("levelMusic(Clone)").GetComponent<AudioSource>().volume = volLvl;
	}

	public virtual System.Collections.IEnumerator checkBooms()
	{
		GameObject[] goBooms = GameObject.FindGameObjectsWithTag("goBoom");
		// One triple beep plays for the whole pass, not one per bomb.
		if (goBooms.Length > 0 && audioEnabled)
		{
			soundManager soundPlayer = (soundManager)extraRules.GetComponent(typeof(soundManager));
			soundPlayer.PlaySound(soundPlayer.tripleBeepSFX);
		}
		int i = 0;
		// The loop's step clause plays "Flash" on every bomb still there, including ones skipped by
		// continue, and it runs after the half-second wait for a bomb on its last tick.
		for (int count = goBooms.Length; i < count; (goBooms[i] != null ? goBooms[i].GetComponentInChildren<BoneAnimation>() : null)?.Play("Flash"), i++)
		{
			// A bomb on its last tick shows the zero face, waits half a second, then detonates.
			// Bombs destroyed before their turn, or during that wait, are skipped.
			if (goBooms[i] != null && ((blockRules)goBooms[i].GetComponent(typeof(blockRules))).goBoomTimer == 1 && !((blockRules)goBooms[i].GetComponent(typeof(blockRules))).exploded)
			{
				goBooms[i].GetComponentInChildren<BoneAnimation>().RestoreBoneTexture("TimerBone");
				goBooms[i].GetComponentInChildren<BoneAnimation>().SwapTexture("blockGame2", "goBoomTimer0", "blockGame2", "goBoomTimer0");
				yield return new WaitForSeconds(0.5f);
				if (goBooms[i] != null)
				{
					goBooms[i].SendMessage("detonate");
				}
			}
			else
			{
				if (goBooms[i] == null || ((blockRules)goBooms[i].GetComponent(typeof(blockRules))).exploded)
					continue;
				((blockRules)goBooms[i].GetComponent(typeof(blockRules))).goBoomTimer--;
				int ticksLeft = ((blockRules)goBooms[i].GetComponent(typeof(blockRules))).goBoomTimer;
				goBooms[i].GetComponentInChildren<BoneAnimation>().RestoreBoneTexture("TimerBone");
				goBooms[i].GetComponentInChildren<BoneAnimation>().SwapTexture("blockGame2", "goBoomTimer0", "blockGame2", "goBoomTimer" + ticksLeft);
			}
		}
	}

	public virtual void Main()
	{
		// checkCount first runs at once, then every 0.5 s.
		InvokeRepeating("checkCount", 0f, 0.5f);
	}
}
