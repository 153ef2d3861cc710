/*
 * Retry, quit and next buttons on the end-of-level tally, with the object's name choosing the
 * action. Start works out the next level's scene name, and on the next button it unlocks that
 * level. A tap plays the tap sound if sound is on, then plays the touch animation, shows the
 * loading screen and loads a scene after one second.
 */
using UnityEngine;
using System.Collections;
using SmoothMoves;

[System.Serializable]
public class blocksRetryQuitNext : MonoBehaviour
{
	public string nextLevel;
	public GameObject tallyMenu;
	public AudioClip menuTap;
	public string audioSetting;

	public virtual void Start ()
	{
		audioSetting = PlayerPrefs.GetString ("soundSetting", "On");

		// This expects nine prefix characters followed by the level number. For example,
		// "chan01lvl07" gives 7, and D2 formats the next one as "08". int.Parse throws if those
		// characters are not digits.
		int levelNumber = int.Parse (Application.loadedLevelName.Substring (9));
		string newLvl = (levelNumber + 1).ToString ("D2");
		nextLevel = Application.loadedLevelName.Substring (0, 9) + newLvl;

		// The HasKey check keeps an existing saved brain count from being overwritten with 0.
		if (this.name == "next" && !PlayerPrefs.HasKey (nextLevel))
			PlayerPrefs.SetInt (nextLevel, 0);
	}

	public virtual IEnumerator OnMouseDown ()
	{
		if (audioSetting == "On")
			GetComponent<AudioSource> ().PlayOneShot (menuTap, 0.6F);

		if (gameObject.name == "retry") {
			((BoneAnimation)this.tallyMenu.GetComponent (typeof(BoneAnimation))).Play ("RetryTouch");

			GameObject.Find ("loadingScreen").transform.FindChild ("loadingAni").gameObject.SetActive (true);
			GameObject.Find ("Super Camera").GetComponent<Camera> ().enabled = true;

			yield return new WaitForSeconds (1);
			Application.LoadLevel (Application.loadedLevel);
		}
		
		else if (gameObject.name == "quit") {
			// The first six characters name the channel's menu scene, for example "chan01".
			string channel = string.Empty + Application.loadedLevelName.Substring (0, 6);
			((BoneAnimation)this.tallyMenu.GetComponent (typeof(BoneAnimation))).Play ("MenuTouch");
			
			GameObject.Find ("loadingScreen").transform.FindChild ("loadingAni").gameObject.SetActive (true);
			GameObject.Find ("Super Camera").GetComponent<Camera> ().enabled = true;
			
			yield return new WaitForSeconds (1);
			Application.LoadLevel (channel);
		} else if (gameObject.name == "next") {
			((BoneAnimation)this.tallyMenu.GetComponent (typeof(BoneAnimation))).Play ("NextTouch");
			
			GameObject.Find ("loadingScreen").transform.FindChild ("loadingAni").gameObject.SetActive (true);
			GameObject.Find ("Super Camera").GetComponent<Camera> ().enabled = true;
			
			yield return new WaitForSeconds (1);

			string thisChan = Application.loadedLevelName.Substring (0, 6);
			
			Debug.Log (thisChan + "lvl37");

			// After level 36 the next name would be lvl37, so the player returns to the channel
			// menu instead.
			if (nextLevel != thisChan + "lvl37")
				Application.LoadLevel (nextLevel);
			else if (nextLevel == thisChan + "lvl37")
				Application.LoadLevel (thisChan);
		}
	}
}
