/*
 * End-of-level tally screen, filled in each time it is enabled. OnEnable asks the interstitial
 * object to display, reads lives, points and audioEnabled from blockGameRules, and hides the
 * in-game counters. It then writes the score and channel and level text, and mutes the result
 * sounds when audio is off. With at least one life it saves improved best lives and score under
 * the scene name and shows the next-level button and cleared banner; otherwise it shows the failed
 * banner. Two coroutines then reveal the kept brains one by one and any new-high-score splat.
 */
using UnityEngine;
using Prime31;
using SmoothMoves;
using System.Collections;

[System.Serializable]
public class tallyMenu : MonoBehaviour {
	public GameObject life1;
	public GameObject life2;
	public GameObject life3;
	public GameObject finalLife1;
	public GameObject finalLife2;
	public GameObject finalLife3;
	public GameObject pointCount;
	public GameObject pointsIcon;
	public GUIText finalScore;
	public GUIText highestScore;
	public GameObject nextLevel;
	public GameObject rules;
	public GameObject levelFailed;
	public GameObject levelCleared;
	public GameObject tallyMenuAni;
	public soundManager soundPlayer;
	public bool audioSetting = true;

	
	public virtual void OnEnable (){
		GameObject.Find("InterstitialAdThing").SendMessage("displayInterstitial");
		audioSetting = ((blockGameRules)rules.GetComponent(typeof(blockGameRules))).audioEnabled;
		soundPlayer = (soundManager)GameObject.Find("extendedRules").GetComponent(typeof(soundManager));
		int lives = ((blockGameRules)rules.GetComponent(typeof(blockGameRules))).lives;
		int pts = ((blockGameRules)rules.GetComponent(typeof(blockGameRules))).points; 
	           
		// Only the renderers of the life markers are disabled, so their activeSelf still tells
		// showBrains which lives remain.
		pointCount.SetActive(false);
		pointsIcon.GetComponent<Renderer>().enabled = false;
		life1.GetComponent<Renderer>().enabled = false;
		life2.GetComponent<Renderer>().enabled = false;
		life3.GetComponent<Renderer>().enabled = false;
		finalScore.text = "" + pts;
		
		transform.FindChild("levelText").GetComponent<GUIText>().text = "Channel "+Application.loadedLevelName.Substring(4,2) + " Level "+Application.loadedLevelName.Substring(9,2);
		transform.FindChild("levelText").FindChild("levelTextShadow").GetComponent<GUIText>().text = "Channel "+Application.loadedLevelName.Substring(4,2) + " Level "+Application.loadedLevelName.Substring(9,2);
							
		
			if(!audioSetting){
				levelCleared.GetComponent<AudioSource>().volume = 0;
				levelFailed.GetComponent<AudioSource>().volume = 0;
				transform.FindChild("newHighScoreSplat").gameObject.GetComponent<AudioSource>().volume  = 0; 
			}
		
		// The score is stored under the scene name plus "score" and best lives under the bare
		// scene name; both read as 0 when missing.
		int highScore = PlayerPrefs.GetInt (Application.loadedLevelName + "score", 0);
		highestScore.text = "High Score: " + highScore;
			
			if (lives >= 1){
				int bestLives = PlayerPrefs.GetInt (Application.loadedLevelName);
				// For example, clearing with 2 lives when 1 is stored saves 2, while an equal
				// count leaves the stored value.
				if (lives > bestLives){
					PlayerPrefs.SetInt (Application.loadedLevelName, lives);
				}
				
				//Keep track of high score
				if (pts > highScore){
					PlayerPrefs.SetInt(Application.loadedLevelName + "score", pts);
					// The splat appears after 1.8 seconds, following the brain reveals at 0.8, 1.1
					// and 1.4 seconds.
					StartCoroutine(newHighScore());
				}
				
				nextLevel.SetActive(true); //Activate the button for next level
				levelCleared.SetActive(true);
			}
			else{
				levelFailed.SetActive(true);
			}
		
		StartCoroutine (showBrains());
	}
	public virtual void Start () {
		// OnEnable runs before Start, which runs only once, so NextButton is hidden only when the
		// first tally shown was a failure.
		if (!nextLevel.activeSelf){
			((BoneAnimation)tallyMenuAni.GetComponent(typeof(BoneAnimation))).HideBone("NextButton", true);}
		
	}
	
	public virtual IEnumerator newHighScore(){
		yield return new WaitForSeconds(1.8f);
		transform.FindChild("newHighScoreSplat").gameObject.SetActive(true);
		highestScore.text = "New High Score!";}
	
	public virtual IEnumerator  showBrains(){
		yield return new WaitForSeconds(0.8f);
		// Each brain appears only if its matching life marker object is still active.
		if (life1.activeSelf){
			if(audioSetting){
				soundPlayer.PlaySound(soundPlayer.bSquish2);
			}
			finalLife1.SetActive(true);
		}
		
		yield return new WaitForSeconds(0.3f);
		if (life2.activeSelf){
			if(audioSetting){
				soundPlayer.PlaySound(soundPlayer.bSquish2);
			}
			finalLife2.SetActive(true);
		}
		
		yield return new WaitForSeconds(0.3f);
		if (life3.activeSelf){
			if(audioSetting){
				soundPlayer.PlaySound(soundPlayer.bSquish2);
			}
			finalLife3.SetActive(true);
		}
		
	}
	
	public virtual void  Main (){}
}
