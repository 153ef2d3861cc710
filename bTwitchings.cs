/*
 * aniExplode marks popping and hides the Vein bone, and also Vein2 when twoVein is set. It then
 * plays Explode on the first BoneAnimation in this object or its children.
 */
using System;
using SmoothMoves;
using UnityEngine;

[Serializable]
public class bTwitchings : MonoBehaviour{
	public bool popping;
	public bool twoVein;
	public virtual void  aniExplode (){
		popping = true;
		((BoneAnimation) this.GetComponentInChildren(typeof(BoneAnimation))).HideBone("Vein",true);
		if (twoVein) {
			((BoneAnimation) this.GetComponentInChildren(typeof(BoneAnimation))).HideBone("Vein2",true);
		}
		((BoneAnimation) this.GetComponentInChildren(typeof(BoneAnimation))).Play("Explode");
	}
	public virtual void  Main (){
	}
}
