/*
 * Copies the parent TextMesh's text onto this TextMesh once at start.
 */
using UnityEngine;

[System.Serializable]
public class textShadow : MonoBehaviour {
	
	public virtual void  Start (){
		((TextMesh)GetComponent(typeof(TextMesh))).text = ((TextMesh)transform.parent.GetComponent(typeof(TextMesh))).text;}
	
	public virtual void  Main (){}
}
