/*
 * Picks quality level 7 for screen heights of 700 or more except 768. Otherwise it picks 6 for
 * aspect 1.7 or above, or height 768, and 8 for the rest.
 */
using UnityEngine;

[System.Serializable]
public class setQuality : MonoBehaviour {
	
	public virtual void Start () {
		if (Screen.height >=700 && Screen.height != 768){
			QualitySettings.SetQualityLevel(7);}
		else if (Camera.main.aspect >=1.7f || Screen.height > 700){
			QualitySettings.SetQualityLevel(6);}
		else{
			QualitySettings.SetQualityLevel(8);}
		
	}
	
	public virtual void Main () {}
}
