/*
 * Sets this camera's orthographic size to camSize when the main camera's aspect is at least 1.3
 * and below 1.5.
 */
using UnityEngine;

[System.Serializable]
public class setOrthoSize : MonoBehaviour {
	public float camSize = 6;
	
	public virtual void OnEnable (){
		if(Camera.main.aspect < 1.5f){
			if(!(Camera.main.aspect < 1.3f)){
				GetComponent<Camera>().orthographicSize = camSize;
			}
			
		}
	}
	
	public virtual void  Main (){}
}
