/*
 * Drives a TV-style channel menu: a horizontal drag on the object's collider turns the set on or
 * steps through four channels, and a tap loads the scene picked for the current channel.
 * OnMouseDown stores the press x. The OnMouseUp coroutine compares it with the release x, shows
 * static through staticSkip, waits 0.12 s, then calls switchChannel, swipeRight or swipeLeft to
 * change the channel and move the red indicator. A final block then repaints the screen for the
 * current channel and decides whether it can be entered. Once a load starts, Update fades the
 * indicator's sound.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class loadLevel : MonoBehaviour {
	public string lvlToLoad;
	public bool touching;
	public bool moved;
	public Vector2 touchedPosition;
	public Vector2 releasedPosition;
	/// <summary>
	/// Minimum horizontal distance, in screen pixels from Input.mousePosition, between press and
	/// release for a release to count as a swipe; anything shorter is treated as a tap.
	/// </summary>
	public int swipeLength;
	public GameObject redLight;
	/// <summary>
	/// Current channel. 0 means the set has not been switched on yet; after any switchChannel call
	/// it holds 1 to 4, because 0 and 5 are wrapped there.
	/// </summary>
	public int channel;
	public GameObject notAvailable;
	public int chan02req;
	public int chan03req;
	public int chan04req;
	public GameObject tvScreen;
	public GameObject tutorial;
	/// <summary>
	/// Set once a tap starts loading a level; it blocks a second load and starts the audio fade in
	/// Update.
	/// </summary>
	public bool enteringLevel;
	public Color color1;
	public Color color2;
	public Color color3;
	public Color color4;
	public Color stripesColor1;
	public Color stripesColor2;
	public Color stripesColor3;
	public Color stripesColor4;
	public bool TVon;
	/// <summary>
	/// Compared with chan02req to decide whether channel 2 is unlocked.
	/// </summary>
	public int pointTotals;

	public virtual void Start () {
		Prime31.AdMobAndroid.destroyBanner();
		
		// Starting at 0 makes the first swipe's switchChannel take the power-on path.
		channel = 0;
	}

	public virtual void Update () {
		if(enteringLevel){
			// Volume falls by 0.02 per second, so over the 2.6 s of waits before the scene loads,
			// a volume of 1 only drops to about 0.948.
			redLight.GetComponent<AudioSource>().volume -= 0.02f * Time.deltaTime;
			}
	}

	/// <summary>
	/// Unity runs OnMouseUp as a coroutine because it returns IEnumerator, which lets the waits
	/// below delay the channel change and the level load.
	/// </summary>
	public virtual IEnumerator OnMouseUp () {
		
		// Only x is read, so only horizontal drags count. Because && binds tighter than ||, the
		// first test is true when the set is off and the release lies more than swipeLength to
		// either side of the press.
		releasedPosition.x = Input.mousePosition.x;
		
		// compare location of touch start and end for left or right swipes
		if(TVon == false && releasedPosition.x > touchedPosition.x + swipeLength || TVon == false && releasedPosition.x < touchedPosition.x - swipeLength){
			
			// The first swipe in either direction powers the set on, and the PlayerPrefs flag
			// records that a swipe has happened.
			TVon = true;
			PlayerPrefs.SetInt("swiped", 1);
			
			staticSkip();
			// The 0.12 s pause keeps the static from staticSkip on screen before the new channel
			// is shown.
			yield return new WaitForSeconds(0.12f);
			switchChannel();
		}
		
		else if(TVon == true && releasedPosition.x > touchedPosition.x + swipeLength){
			
			staticSkip();
			yield return new WaitForSeconds(0.12f);
			// Dragging right lowers the channel number and dragging left raises it.
			swipeRight();
		}
		
		else if(TVon == true && releasedPosition.x < touchedPosition.x - swipeLength){
			
			staticSkip();
			yield return new WaitForSeconds(0.12f);
			swipeLeft();
		}
		
		else if(redLight.activeSelf == true && notAvailable.activeSelf == false && enteringLevel == false){
			
			// A tap loads only when the set is on (redLight shown), the channel is not locked
			// (notAvailable hidden) and no load is running. Setting enteringLevel first stops a
			// second tap during the waits from starting another load.
			enteringLevel = true;
			Camera.main.SendMessage("loadingLevel");
			yield return new WaitForSeconds(1.5f);
			// The loading animation is activated, its renderer is enabled 0.1 s later, and the
			// Super Camera is switched on before a last 1 s wait, giving 2.6 s in all from the tap
			// to LoadLevel.
			GameObject.Find("loadingScreen").transform.FindChild("loadingAni").gameObject.SetActive(true);
			yield return new WaitForSeconds(0.1f);
			GameObject.Find("loadingScreen").transform.FindChild("loadingAni").GetComponent<Renderer>().enabled = true;
			GameObject.Find("Super Camera").GetComponent<Camera>().enabled = true;
			yield return new WaitForSeconds(1);
			
			Application.LoadLevel(lvlToLoad);
		}
		
		// Clears the press position after every release. The channel block below runs after any
		// branch above: after a swipe's wait, after a tap's load sequence, or after none.
		touchedPosition = Vector2.zero;
		
		// channel 01
		if(channel == 1){
			
			// Channel 1 has no requirement. It sets the scene to load and shows the channel
			// number, stripes and light, tinted with color1 and stripesColor1.
			lvlToLoad = "chan01";
			notAvailable.SetActive(false);
			// Turns back on the collider that staticSkip disabled, so presses register again.
			GetComponent<Collider2D>().enabled = true;
			(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).HideBone("ColoredBands", true);
			(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).HideBone("TVStatic", false);
			(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).HideBone("ChanNumber", false);
			(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).RestoreBoneTexture("ChanNumber");
			(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).HideBone("ColorBG", false);
			(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).SetBoneColor("TVLight", color1, 0.6f);
			(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).SetBoneColor("ColorBG", stripesColor1, 0.5f);
			(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).HideBone("DarkEdges", false);
			(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).HideBone("TVLight", false);
			(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).HideBone("TVChannelChange", true);
			// Restores the indicator sound that staticSkip disabled.
			redLight.GetComponent<AudioSource>().enabled = true;
			
		// channel 02
		} else if(channel == 2){
			
			// Channel 2 stays locked while pointTotals is below chan02req. For example, with
			// chan02req 500 and pointTotals 300 the overlay reads "Channel Not Available" with
			// "500 Points Required" on the next line. lvlToLoad is not changed here, and a tap
			// cannot load because the overlay is showing.
			if(pointTotals < chan02req){
				notAvailable.SetActive(true);
				GetComponent<Collider2D>().enabled = true;
				(notAvailable.GetComponentInChildren(typeof(GUIText)) as GUIText).GetComponent<GUIText>().text = "Channel Not Available\n" + chan02req + " Points Required";
				(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).HideBone("ColoredBands", false);
				(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).HideBone("TVStatic", false);
				(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).HideBone("ChanNumber", true);
				(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).HideBone("ColorBG", true);
				(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).SetBoneColor("TVLight", Color.white, 1);
				(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).HideBone("DarkEdges", false);
				(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).HideBone("TVLight", false);
				(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).HideBone("TVChannelChange", true);
				redLight.GetComponent<AudioSource>().enabled = true;
			}
			
			else if(pointTotals >= chan02req){
				// After RestoreBoneTexture resets ChanNumber, the SwapTexture call replaces the
				// tvNumber1 texture with tvNumber2. The light and stripes then take color2 and
				// stripesColor2.
				lvlToLoad = "chan02";
				notAvailable.SetActive(false);
				GetComponent<Collider2D>().enabled = true;
				(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).HideBone("ColoredBands", true);
				(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).HideBone("TVStatic", false);
				(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).HideBone("ChanNumber", false);
				(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).HideBone("ColorBG", false);
				(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).RestoreBoneTexture("ChanNumber");
				(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).SwapTexture("titleScreen","tvNumber1","titleScreen","tvNumber2");
				(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).SetBoneColor("TVLight", color2, 0.6f);
				(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).SetBoneColor("ColorBG", stripesColor2, 0.5f);
				(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).HideBone("DarkEdges", false);
				(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).HideBone("TVLight", false);
				(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).HideBone("TVChannelChange", true);
				redLight.GetComponent<AudioSource>().enabled = true;
			}
		
		// channel 03
		}else if(channel == 3){
			// Channels 3 and 4 always show the overlay with a coming-soon message, whatever
			// pointTotals is, so taps on them never load a scene.
			notAvailable.SetActive(true);
			GetComponent<Collider2D>().enabled = true;
			(notAvailable.GetComponentInChildren(typeof(GUIText)) as GUIText).GetComponent<GUIText>().text = "Channel Not Available\nComing Soon...";
			(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).HideBone("ColoredBands", false);
			(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).HideBone("TVStatic", false);
			(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).HideBone("ChanNumber", true);
			(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).HideBone("ColorBG", true);
			(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).SetBoneColor("TVLight", Color.white, 1);
			(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).HideBone("DarkEdges", false);
			(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).HideBone("TVLight", false);
			(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).HideBone("TVChannelChange", true);
			redLight.GetComponent<AudioSource>().enabled = true;
		
		// channel 04
		}else if(channel == 4){
			notAvailable.SetActive(true);
			GetComponent<Collider2D>().enabled = true;
			(notAvailable.GetComponentInChildren(typeof(GUIText)) as GUIText).GetComponent<GUIText>().text = "Channel Not Available\nComing Soon...";
			(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).HideBone("ColoredBands", false);
			(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).HideBone("TVStatic", false);
			(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).HideBone("ChanNumber", true);
			(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).HideBone("ColorBG", true);
			(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).SetBoneColor("TVLight", Color.white, 1);
			(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).HideBone("DarkEdges", false);
			(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).HideBone("TVLight", false);
			(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).HideBone("TVChannelChange", true);
			redLight.GetComponent<AudioSource>().enabled = true;
		}
	}

	/// <summary>
	/// Saves the press x for OnMouseUp to compare against.
	/// </summary>
	public virtual void OnMouseDown () {
		touchedPosition.x = Input.mousePosition.x;
	}

	/// <summary>
	/// Shows the static frame between channels. It disables the collider so presses during the 0.12
	/// s wait are ignored, mutes the indicator sound, hides the overlay and the channel colours,
	/// and shows the static and channel-change bones. The channel block in OnMouseUp undoes these.
	/// </summary>
	public virtual void staticSkip () {
		GetComponent<Collider2D>().enabled = false;
		redLight.GetComponent<AudioSource>().enabled = false;
		notAvailable.SetActive(false);
		(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).SetBoneColor("TVLight", Color.white, 1);
		(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).HideBone("ColoredBands", true);
		(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).HideBone("TVChannelChange", false);
		(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).HideBone("ChanNumber", true);
		(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).HideBone("ColorBG", true);
		(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).HideBone("DarkEdges", false);
		(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).HideBone("TVLight", false);
		(tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation)) as SmoothMoves.BoneAnimation).HideBone("TVStatic", false);
	}
	/// <summary>
	/// Steps down one channel. From 1 it goes to 0, which switchChannel turns into 4, so channels
	/// wrap from 1 to 4.
	/// </summary>
	public virtual void swipeRight () {
		if(channel > 0 && channel <= 5){
			--channel;
			switchChannel();
		}
	}

	/// <summary>
	/// Steps up one channel. From 4 it goes to 5, which switchChannel wraps to 1.
	/// </summary>
	public virtual void swipeLeft () {
		if(channel >= 1 && channel < 5){
			++channel;
			switchChannel();
		}
	}

	/// <summary>
	/// Brings channel back into the range 1 to 4 and places the red indicator at the x mark for
	/// that channel: 1 at -1.551, 2 at -1.32, 3 at -1.088 and 4 at -0.853.
	/// </summary>
	public virtual void switchChannel () {
		// Hides the tutorial on the first channel change.
		if(tutorial.activeSelf == true) tutorial.SetActive(false);
		// While the indicator is still hidden, channel 0 is the power-on case: it becomes 1 and
		// the indicator is shown. Once the indicator is visible, 0 can only come from swipeRight
		// on channel 1, so it wraps to 4.
		if(channel == 0 && redLight.activeSelf == false){
			++channel;
			redLight.SetActive(true);
			Vector3 pos = redLight.transform.position;
			pos.x = -1.551f;
			redLight.transform.position = pos;
		}
		else if(channel == 0){
			channel = 4;
			Vector3 pos = redLight.transform.position;
			pos.x = -0.853f;
			redLight.transform.position = pos;
		}
		else if(channel == 1){
			Vector3 pos = redLight.transform.position;
			pos.x = -1.551f;
			redLight.transform.position = pos;
		}
		
		else if(channel == 2){
			Vector3 pos = redLight.transform.position;
			pos.x = -1.32f;
			redLight.transform.position = pos;
		}
		else if(channel == 3){
			Vector3 pos = redLight.transform.position;
			pos.x = -1.088f;
			redLight.transform.position = pos;
		}
		else if(channel == 4){
			Vector3 pos = redLight.transform.position;
			pos.x = -0.853f;
			redLight.transform.position = pos;
		}
		else if(channel == 5){
			// Channel 5 only comes from swipeLeft on channel 4 and wraps to 1.
			channel = 1;
			Vector3 pos = redLight.transform.position;
			pos.x = -1.551f;
			redLight.transform.position = pos;
		}
	}

	public virtual void Main () {
	}
}
