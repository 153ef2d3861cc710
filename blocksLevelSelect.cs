/*
 * A level tile on a channel's level-select screen. It shows itself unlocked or locked depending on
 * whether a saved key exists, and passes horizontal drags to channelList as page swipes. The first
 * tap on an unlocked tile sends restore to every object tagged channelWindow, then shows the
 * tile's high score and starts a five-second countdown. A second tap before the countdown ends
 * starts the level music once, shows the loading screen and loads the level after one second.
 * Update runs the countdown, fades the channel music while loading, and calls restore when the
 * countdown passes zero.
 */
using UnityEngine;
using System.Collections;
using SmoothMoves;

[System.Serializable]
public class blocksLevelSelect : MonoBehaviour
{
	/// <summary>
	/// The scene name is the current scene name, then "lvl", then the grandparent's name. For
	/// example, scene "chan01" with grandparent "07" gives "chan01lvl07". The same string is the
	/// PlayerPrefs unlock key.
	/// </summary>
	string level;
	public bool readyToPlay;
	public float timer;
	public UnityEngine.Sprite lockedSprite;
	public GameObject chanWindowPrefab;
	public GameObject channelMusic;
	public bool loadingLevel;
	public GameObject levelMusic;
	public bool playable;

	public Vector2 touchedPosition;
	public Vector2 releasedPosition;
	public int swipeLength;

	public GameObject channelList;

	public virtual void Awake ()
	{
		level = string.Empty + Application.loadedLevelName + "lvl" + transform.parent.parent.name;
	}

	public virtual void Start ()
	{
		channelMusic = GameObject.Find ("titleAndChannelMusic");
		
		GameObject promptWindow = (GameObject)Instantiate (chanWindowPrefab, new Vector3 (transform.position.x, transform.position.y, -2), Quaternion.identity);
		promptWindow.transform.parent = transform;
		promptWindow.transform.localScale = chanWindowPrefab.transform.localScale;

		// The countdown only runs while readyToPlay is set.
		timer = 5;
		transform.FindChild ("levelNumber").GetComponent<GUIText> ().text = string.Empty;

		// Only the key's existence matters here, not its value, so a stored 0 still unlocks the
		// tile.
		if (PlayerPrefs.HasKey (Application.loadedLevelName + "lvl" + transform.parent.parent.name)) {
			playable = true;
			transform.FindChild ("lockImg").GetComponent<Renderer> ().enabled = false;
			transform.FindChild ("levelNumber").GetComponent<GUIText> ().text = string.Empty + transform.parent.parent.name;
		} else {
			transform.FindChild ("purpleBack").GetComponent<Renderer> ().enabled = false;
			transform.parent.parent.FindChild ("life1").GetComponent<Renderer> ().enabled = false;
			transform.parent.parent.FindChild ("life2").GetComponent<Renderer> ().enabled = false;
			transform.parent.parent.FindChild ("life3").GetComponent<Renderer> ().enabled = false;
			transform.FindChild ("levelNumber").GetComponent<GUIText> ().text = string.Empty;
			((SpriteRenderer)transform.FindChild ("levelBack").GetComponent (typeof(SpriteRenderer))).sprite = lockedSprite;
		}
	}

	public virtual void Update ()
	{
		if (readyToPlay) {
			timer -= Time.deltaTime;

			if (loadingLevel)
				channelMusic.GetComponent<AudioSource> ().volume = channelMusic.GetComponent<AudioSource> ().volume - Time.deltaTime;
			// Starting from 5, the high score is replaced by the play button after about one
			// second, and restore runs after five.
			if (timer < 0)
				restore ();
			else if (timer < 4) {
				transform.FindChild ("highScore").GetComponent<GUIText> ().text = string.Empty;
				((BoneAnimation)transform.GetComponentInChildren (typeof(BoneAnimation))).HideBone ("PlayButton", false);
			}
		}
	}

	public virtual void OnMouseDown ()
	{
		touchedPosition.x = Input.mousePosition.x;
	}

	public virtual IEnumerator OnMouseUp ()
	{
		releasedPosition.x = Input.mousePosition.x;

		// Right is tested before left. With swipeLength 50 and a press at x 100, a release at 160
		// is a right swipe, while 140 counts as a tap.
		if (releasedPosition.x > touchedPosition.x + swipeLength)
			channelList.SendMessage ("swipeRight");
		else if (releasedPosition.x < touchedPosition.x - swipeLength)
			channelList.SendMessage ("swipeLeft");
		else if (!readyToPlay && playable) {
			// Every tile is reset before this one arms itself, so only one tile is ready at a
			// time.
			restoreOthers ();
			readyToPlay = true;

			// A missing score key reads as 0.
			int highScore = PlayerPrefs.GetInt (Application.loadedLevelName + "lvl" + transform.parent.parent.name + "score");
		
			transform.FindChild ("levelNumber").GetComponent<GUIText> ().text = string.Empty;
			transform.FindChild ("highScore").GetComponent<GUIText> ().text = "High Score\n" + highScore;
		} else if (readyToPlay && playable) {

			// The flag keeps repeated taps during the wait from starting the music twice. Nothing
			// here clears it; the scene change ends it.
			if (!loadingLevel) {
				loadingLevel = true;
				Instantiate (levelMusic, levelMusic.transform.position, Quaternion.identity);
			}

			GameObject.Find ("loadingScreen").transform.FindChild ("loadingAni").gameObject.SetActive (true);
			GameObject.Find ("Super Camera").GetComponent<Camera> ().enabled = true;

			yield return new WaitForSeconds (1);
			Application.LoadLevel (level);
		}
	}

	public virtual void restoreOthers ()
	{
		GameObject[] levels = GameObject.FindGameObjectsWithTag ("channelWindow");

		for (int i = 0; i < levels.Length; i++)
			levels [i].SendMessage ("restore");
	}

	public virtual void restore ()
	{
		// Puts the tile back in its unarmed state and shows the level number again only if it is
		// still unlocked.
		readyToPlay = false;
		timer = 5;

		((BoneAnimation)transform.GetComponentInChildren (typeof(BoneAnimation))).HideBone ("PlayButton", true);

		transform.FindChild ("highScore").GetComponent<GUIText> ().text = string.Empty;

		if (PlayerPrefs.HasKey (Application.loadedLevelName + "lvl" + transform.parent.parent.name))
			transform.FindChild ("levelNumber").GetComponent<GUIText> ().text = string.Empty + transform.parent.parent.name;
		else
			transform.FindChild ("levelNumber").GetComponent<GUIText> ().text = string.Empty;
	}
}
