/*
 * Hides the loadingAni child of the loadingScreen object as soon as the scene starts.
 */
using UnityEngine;

[System.Serializable]
public class newLevelLoaded : MonoBehaviour {
	public virtual void  Start (){
		GameObject loadingAni = GameObject.Find("loadingScreen").transform.FindChild("loadingAni").gameObject;
		loadingAni.SetActive(false);
	}
	
	public virtual void  Main (){}
}
