/*
 * Drives one pause-menu button, and the button's GameObject name picks its behaviour. At start it
 * flattens the Y scale and places the sound and vibration buttons. For the sound, music and
 * vibration toggles it reads the saved PlayerPrefs setting and swaps to the off icon when that
 * setting is Off. On a tap, menu and retry reset time scale, show the loading animation, enable
 * Super Camera, wait one second and load a scene. Each toggle flips onState, updates
 * blockGameRules or messages gameRules, swaps or restores the icon, and saves the new setting.
 */
using UnityEngine;
using System.Collections;
using SmoothMoves;

[System.Serializable]
public class pauseMenuButton : MonoBehaviour {
	/// <summary>
	/// For toggle buttons this mirrors the saved setting: Start sets it false when the setting is
	/// Off, and each tap flips it.
	/// </summary>
	public bool onState = true;
	public BoneAnimation pauseAni;
	public GameObject gameRules;
	public AudioClip zDeath;
	
	public virtual void  Start (){
		((MeshCollider)gameObject.GetComponent(typeof(MeshCollider))).convex = true;
		// Every button gets a Y scale of 0.45, whatever its prefab value.
		float multFactor = 0.45f;
		Vector3 newScale = gameObject.transform.localScale;
		newScale.y = multFactor;
		gameObject.transform.localScale = newScale;
		
		if (gameObject.name == "soundButton"){
			// Sound and vibration buttons get fixed local Y positions, while the music button
			// keeps its placed position.
			float fudgeFactor = -3.4f;
			Vector3 newPosition = gameObject.transform.localPosition;
			newPosition.y = fudgeFactor;
			gameObject.transform.localPosition = newPosition;
			string soundStatus = PlayerPrefs.GetString("soundSetting", "On");
			if (soundStatus == "Off"){
				//Sound off
				onState = false;
				pauseAni.SwapTexture("blockGame2", "UI_soundButtonICON", 
				"blockGame2", "UI_soundButtonICONoff");}}
		else if (gameObject.name == "musicButton"){
			string musicStatus = PlayerPrefs.GetString("musicSetting", "On");

			if (musicStatus == "Off"){
				onState = false;
				pauseAni.SwapTexture("blockGame2", "UI_musicButtonICON", 
				"blockGame2", "UI_musicButtonICONoff");}}
		else if (gameObject.name == "vibrationButton"){
			float fudgeFactor2 = -4.3f;
			Vector3 newPosition2 = gameObject.transform.localPosition;
			newPosition2.y = fudgeFactor2;
			gameObject.transform.localPosition = newPosition2;
			string vibrationStatus = PlayerPrefs.GetString("vibrationSetting", "On");
			if (vibrationStatus == "Off"){
				onState = false;
				pauseAni.SwapTexture("blockGame2", "UI_vibrateButtonICON", 
				"blockGame2", "UI_vibrateButtonICONoff");}}
	}
	
	
	public virtual IEnumerator  OnMouseDown (){
			if (gameObject.name == "menuButton"){
				pauseAni.Play("MenuTouch");
				// The first six characters of the current scene name name the channel scene to
				// return to.
				string channel = "" + Application.loadedLevelName.Substring(0,6);
				// The pause leaves time scale near zero and WaitForSeconds uses scaled time, so it
				// is reset first or the one-second wait would barely advance.
				Time.timeScale = 1;
				GameObject loadingAni = GameObject.Find("loadingScreen").transform.FindChild("loadingAni").gameObject;
				loadingAni.SetActive(true);
				GameObject.Find("Super Camera").GetComponent<Camera>().enabled = true;
				yield return new WaitForSeconds (1);
				Application.LoadLevel(channel);}
				
			else if (gameObject.name=="retryButton"){
				((blockGameRules)gameRules.GetComponent(typeof(blockGameRules))).restartingLevel = true;
					pauseAni.Play("RetryTouch");
					Time.timeScale = 1;
					GameObject loadingAni = GameObject.Find("loadingScreen").transform.FindChild("loadingAni").gameObject;
					loadingAni.SetActive(true);
					GameObject.Find("Super Camera").GetComponent<Camera>().enabled = true;
					
					// The music setting is read before the wait; if it is On, enableMusic is sent
					// with 1 just before the current scene reloads.
					string musicStatus = PlayerPrefs.GetString("musicSetting", "On");
					yield return new WaitForSeconds (1);
					if (musicStatus == "On"){
						gameRules.SendMessage("enableMusic", 1f);
					}
					
					Application.LoadLevel(Application.loadedLevel);}
			else if (gameObject.name=="soundButton"){
				pauseAni.Play("SoundTouch");
				
				// Turning sound off clears audioEnabled and saves Off. Turning it on plays zDeath
				// through gameRules' AudioSource, sets the flag and restores the bone's original
				// texture.
				if (onState){onState = false;
					((blockGameRules)gameRules.GetComponent(typeof(blockGameRules))).audioEnabled = false;
					pauseAni.SwapTexture("blockGame2", "UI_soundButtonICON", 
					"blockGame2", "UI_soundButtonICONoff");
					PlayerPrefs.SetString("soundSetting", "Off");}
					
				else if (!onState){
					//ZOMBIE SOUND
					gameRules.GetComponent<AudioSource>().PlayOneShot(zDeath, 0.35f);
					onState = true;
					((blockGameRules)gameRules.GetComponent(typeof(blockGameRules))).audioEnabled = true;
					pauseAni.RestoreBoneTexture("SoundButton");
					PlayerPrefs.SetString("soundSetting", "On");}}
					
			else if (gameObject.name=="musicButton"){
				pauseAni.Play("MusicTouch");
				// Music is switched through messages to gameRules rather than a field; here
				// enableMusic gets 0.35, while retry sends 1.
				if (onState){onState = false;
					gameRules.SendMessage("disableMusic");
					pauseAni.SwapTexture("blockGame2", "UI_musicButtonICON", 
					"blockGame2", "UI_musicButtonICONoff");
					PlayerPrefs.SetString("musicSetting", "Off");}
					
				else if (!onState){
					onState = true;
					gameRules.SendMessage("enableMusic", 0.35f);
					pauseAni.RestoreBoneTexture("MusicButton");
					PlayerPrefs.SetString("musicSetting", "On");}}
					
			else if (gameObject.name=="vibrationButton"){
				pauseAni.Play("VibrateTouch");
				
				// Re-enabling vibration calls Handheld.Vibrate once before setting vibrateEnabled
				// and saving On.
				if (onState){onState = false;
					((blockGameRules)gameRules.GetComponent(typeof(blockGameRules))).vibrateEnabled = false;
					pauseAni.SwapTexture("blockGame2", "UI_vibrateButtonICON", 
					"blockGame2", "UI_vibrateButtonICONoff");
					PlayerPrefs.SetString("vibrationSetting", "Off");}
					
				else if (!onState){
					Handheld.Vibrate();
					onState = true;
					((blockGameRules)gameRules.GetComponent(typeof(blockGameRules))).vibrateEnabled = true;
					pauseAni.RestoreBoneTexture("VibrateButton");
					PlayerPrefs.SetString("vibrationSetting", "On");}}
					}
	
	public virtual void  Main (){}
}
