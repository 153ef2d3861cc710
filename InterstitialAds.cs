/*
 * Counts seconds through addTime and requests an AdMob interstitial once the count passes
 * showEvery. displayInterstitial shows the ad when it is ready, then resets the count and allows
 * new requests.
 */
using System;
using UnityEngine;
using Prime31;

[Serializable]
public class InterstitialAds : MonoBehaviour{
	public float adTimer;
	public bool showing;
	public float timer;
	public float showEvery = 300;
	public bool weWantToDisplay;
	public bool requested;
	public virtual void  addTime (){
		timer += 1;
		if (timer > showEvery && !requested){
			Prime31.AdMobAndroid.requestInterstitial("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
			requested = true;
		}
	}
	public virtual void  displayInterstitial (){
		bool interstitialReady = AdMobAndroid.isInterstitialReady();

			if(interstitialReady)
			{
				Prime31.AdMobAndroid.displayInterstitial();
				timer = 0;
				requested = false;
				var banner = GameObject.Find("AdBanner");

				if(banner != null) {
					banner.GetComponent<Collider2D>().enabled = false;
				}

			} else if (!interstitialReady) {
				// If no ad is ready after three times showEvery (900 seconds by default),
				// requested is cleared so the next addTime sends a new request.
				if(timer > showEvery*3) {
					requested = false;
				}
			}
	}

	public virtual void  Main (){
		InvokeRepeating ("addTime", 1.0f, 1.0f);
	}
}
