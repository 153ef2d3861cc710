/*
 * Only logs messages based on which PlayerPrefs keys exist; neither method changes any state.
 */
using System;
[System.Serializable]
public class displayAds : UnityEngine.MonoBehaviour
{
    public displayAds() {
    }
    public virtual void Start()
    {
        bool doThis = true;
        bool adsSetUp = UnityEngine.PlayerPrefs.HasKey("ppAds");
        bool gameEverPlayed = UnityEngine.PlayerPrefs.HasKey("charSex");
        // doThis is always true, so this test means the ppAds key is missing and the charSex key
        // is present.
        if (adsSetUp != doThis && gameEverPlayed == doThis) {
            //If ads have NOT been fixed & game HAS been played, show debug msg
            UnityEngine.Debug.Log("Ads not set up -- DOWNLOAD PRIME31 iAd and UNCOMMENT displayAds.js!!!!");
        }
    }
    public virtual void checkRemove()
    {
        bool doThis = true;
        bool noAds = UnityEngine.PlayerPrefs.HasKey("ppAds");
        // This logs when ppAds is present, which is the opposite of Start's check; nothing else
        // happens either way.
        if (noAds == doThis) {
            UnityEngine.Debug.Log("Ads not set up -- DOWNLOAD PRIME31 iAd and UNCOMMENT displayAds.js!!!!");
        }
    }
}
