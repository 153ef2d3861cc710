/*
 * On click, activates the loadingAni child under loadingScreen, waits one second, then loads the
 * blocksTitle scene.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class backToTitle : MonoBehaviour{
	public virtual IEnumerator  OnMouseDown (){
		(GameObject.Find("loadingScreen").transform.FindChild("loadingAni")).gameObject.SetActive (true);
		yield return new WaitForSeconds (1);
		Application.LoadLevel ("blocksTitle");
	}
	public virtual void  Main (){
	}
}
