/*
 * Declares a serializable component whose only member, Main, is empty.
 */
using System;
using UnityEngine;
using Prime31;

[Serializable]
public class adRectTest : MonoBehaviour{
	public virtual void  Main (){
	}
}
