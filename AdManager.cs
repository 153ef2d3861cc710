/*
 * Only logs a console notice at Start saying that ads are not set up.
 */
using System;
using UnityEngine;

[Serializable]
public class AdManager : MonoBehaviour{
	public virtual void  Start (){
		Debug.Log ("Ads not set up -- DOWNLOAD PRIME31 iAd and UNCOMMENT AdManager.js!!!!");
	}
	public virtual void  Main (){
	}
}
