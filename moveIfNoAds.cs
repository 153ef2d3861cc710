/*
 * Moves this object to the local Y set in newY at start, but only when the adBanner's adFunctions
 * component reports adsOff.
 */
using UnityEngine;

[System.Serializable]
public class moveIfNoAds : MonoBehaviour {
	public GameObject adBanner;
	public float newY;
	
	public virtual void  Start (){
		if (((adFunctions)adBanner.GetComponent(typeof(adFunctions))).adsOff){
			Vector3 newPosition = gameObject.transform.localPosition;
			newPosition.y = newY;
			gameObject.transform.localPosition = newPosition;
		}
		
		
	}
	
	public virtual void  Main (){}
}
