/*
 * Toggles the in-level pause menu each time this object is tapped, with the open flag choosing the
 * branch. Pausing requires the sibling tallyMenu to be inactive. It silences fadingBlock objects,
 * sets the level music volume, shows the menu with channel and level text, and slows time almost
 * to a stop. The next tap resumes chittering if sound is on, restores music volume and time scale,
 * and hides the menu. The tap sound plays on both taps when the sound setting is On.
 */
using UnityEngine;

[System.Serializable]
public class pauseGame : MonoBehaviour {
	public GameObject pauseMenu;
	public GameObject levelMusic;
	public AudioClip menuTap;
	private bool open = false;
	
	public virtual void  Start (){
		// Found by name at start, so this replaces any inspector value; if no such object exists
		// it is null.
		levelMusic = GameObject.Find("levelMusic(Clone)");
	}
	
	public virtual void  OnMouseDown (){
		string musicStatus = PlayerPrefs.GetString("musicSetting", "On");
		string soundStatus = PlayerPrefs.GetString("soundSetting", "On");
		if (soundStatus == "On"){gameObject.GetComponent<AudioSource>().PlayOneShot(menuTap, 0.6f);
		}
		
		//If game is not already paused and tally menu is not open
		if (open == false && !transform.parent.FindChild("tallyMenu").gameObject.activeSelf){
			//Shut up the chittery blocks
			GameObject[] fadingBlocks = GameObject.FindGameObjectsWithTag("fadingBlock");
			foreach( GameObject block in fadingBlocks ) {
				block.SendMessage ("shutUp");
			}
			
			if (musicStatus == "Off"){
				levelMusic.GetComponent<AudioSource>().volume = 0;}
			else{
				// Paused music plays at 0.35, while resuming restores it to 1.
				levelMusic.GetComponent<AudioSource>().volume = 0.35f;}
			
			open = true;
			pauseMenu.SetActive(true);
			
			// Channel and level digits are read from fixed positions in the scene name, characters
			// 4–5 and 9–10, so the name needs at least 11 characters.
			pauseMenu.transform.FindChild("levelText").GetComponent<GUIText>().text = "Channel "+Application.loadedLevelName.Substring(4,2) + " Level "+Application.loadedLevelName.Substring(9,2);
			pauseMenu.transform.FindChild("levelText").FindChild("levelTextShadow").GetComponent<GUIText>().text = "Channel "+Application.loadedLevelName.Substring(4,2) + " Level "+Application.loadedLevelName.Substring(9,2);
			// Time runs at a millionth of normal speed until the resume branch sets it back to 1.
			Time.timeScale = 0.000001f;}
			
			
		else if (open){
				if (soundStatus == "On"){
					//Start up the chittery blocks
					GameObject[] fadingBlocks = GameObject.FindGameObjectsWithTag("fadingBlock");
					foreach( GameObject block in fadingBlocks ) {
						block.SendMessage ("resumeChittering");
					}
				}
				
				if (musicStatus == "Off"){
					levelMusic.GetComponent<AudioSource>().volume = 0;}
				else{
					levelMusic.GetComponent<AudioSource>().volume = 1;}
				
				
				open = false;
				Time.timeScale = 1;
				pauseMenu.SetActive(false);
			}
	}
	
	public virtual void  Main (){}
}
