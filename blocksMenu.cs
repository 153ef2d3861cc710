/*
 * A per-level menu tile whose name is its level number. It greys out the brain lives lost on that
 * level and adds its saved brains and high score to the channelTotals on the object tagged
 * blockTotals. Awake makes sure level 01 has a saved key.
 */
using UnityEngine;

[System.Serializable]
public class blocksMenu : MonoBehaviour
{
	public Sprite grayBrain;

	public virtual void Awake ()
	{
		// Level select checks only whether the key exists, so storing 0 unlocks level 1 with no
		// brains.
		if (!PlayerPrefs.HasKey (Application.loadedLevelName + "lvl01"))
			PlayerPrefs.SetInt (Application.loadedLevelName + "lvl01", 0);
	}

	public virtual void Start ()
	{
		// The unlock key also holds the saved brain count; a missing key reads as 0.
		int brainCount = PlayerPrefs.GetInt (string.Empty + Application.loadedLevelName + "lvl" + this.name, 0);
		// This must run before addBrainsToTotal so that the brains total already includes this
		// level.
		displayLives (brainCount);

		int levelHighScore = PlayerPrefs.GetInt (Application.loadedLevelName + "lvl" + this.name + "score");
		GameObject.FindWithTag ("blockTotals").SendMessage ("addPointsToTotal", levelHighScore);
		GameObject.FindWithTag ("blockTotals").SendMessage ("addBrainsToTotal");
	}

	public virtual void displayLives (int count)
	{
		// Only counts from 0 to 3 change anything. Three adds 3 with nothing greyed, and 0 greys
		// all three lives and adds nothing.
		if (count == 3)
			((channelTotals)GameObject.FindWithTag ("blockTotals").GetComponent (typeof(channelTotals))).brains = ((channelTotals)GameObject.FindWithTag ("blockTotals").GetComponent (typeof(channelTotals))).brains + 3;
		else if (count == 2) {
			transform.FindChild ("life3").GetComponent<SpriteRenderer> ().sprite = grayBrain;
			((channelTotals)GameObject.FindWithTag ("blockTotals").GetComponent (typeof(channelTotals))).brains = ((channelTotals)GameObject.FindWithTag ("blockTotals").GetComponent (typeof(channelTotals))).brains + 2;
		} else if (count == 1) {
			transform.FindChild ("life2").GetComponent<SpriteRenderer> ().sprite = grayBrain;
			transform.FindChild ("life3").GetComponent<SpriteRenderer> ().sprite = grayBrain;
			((channelTotals)GameObject.FindWithTag ("blockTotals").GetComponent (typeof(channelTotals))).brains = ((channelTotals)GameObject.FindWithTag ("blockTotals").GetComponent (typeof(channelTotals))).brains + 1;
		} else if (count == 0) {
			transform.FindChild ("life1").GetComponent<SpriteRenderer> ().sprite = grayBrain;
			transform.FindChild ("life2").GetComponent<SpriteRenderer> ().sprite = grayBrain;
			transform.FindChild ("life3").GetComponent<SpriteRenderer> ().sprite = grayBrain;
		}
	}
}
