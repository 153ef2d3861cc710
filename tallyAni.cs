/*
 * Plays the Appear clip on this object's Animation component at start.
 */
using UnityEngine;
using SmoothMoves;

[System.Serializable]
public class tallyAni : MonoBehaviour {
public virtual void  Start (){
((BoneAnimation)GetComponent(typeof(BoneAnimation))).GetComponent<Animation>().Play("Appear");}

	public virtual void Main () {}
}
