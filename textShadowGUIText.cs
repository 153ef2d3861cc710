/*
 * Copies the parent GUIText's text onto this GUIText every frame, so it follows later changes.
 */
using UnityEngine;
using SmoothMoves;

[System.Serializable]
public class textShadowGUIText : MonoBehaviour {

 public virtual void Update () {
 gameObject.GetComponent<GUIText>().text = transform.parent.GetComponent<GUIText>().text;

 }
 
 public virtual void Main () {}
 
}
