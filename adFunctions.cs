/*
 * On start, checks PlayerPrefs for a noAds key. If the key exists, the banner is destroyed and
 * this object is deactivated; otherwise a smart banner is created at the top center. Clicking this
 * object's collider opens URLtext.
 */
using System;
using UnityEngine;
using Prime31;
using Object = System.Object;

[Serializable]
public class adFunctions : MonoBehaviour{
	public GameObject pauseMenu;
	public GameObject pauseButton;
	public GameObject pointText;
	public GameObject pointTextShadow;
	public GameObject brain1;
	public GameObject brain2;
	public GameObject brain3;
	public string URLtext;
	public bool isThisLevel = true;
	public bool adsOff = false;
	public GameObject brainBig;
	public GameObject brainsText;
	public GameObject brainsTextShadow;
	public GameObject totalPointsText;
	public GameObject totalPointsTextShadow;
	public virtual void  Start (){
		var TestIfNoAds = PlayerPrefs.HasKey("noAds");

		// HasKey tests only whether the key exists, so a stored 0 still turns ads off.
		if (TestIfNoAds == true) {
			
			adsOff = true;
			Prime31.AdMobAndroid.destroyBanner();
			this.gameObject.SetActive(false);
			
		} else if (TestIfNoAds == false) {

			Prime31.AdMobAndroid.createBanner("YOUR_ADMOB_BANNER_UNIT_ID", AdMobAndroidAd.smartBanner, AdMobAdPlacement.TopCenter);
		}
	}
	public virtual void  OnMouseDown (){
		Application.OpenURL(""+URLtext);
	}
	
	public virtual void  Main (){
	}
}
