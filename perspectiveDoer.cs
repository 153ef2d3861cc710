/*
 * Declares a MonoBehaviour whose only member is an empty Main.
 */
using UnityEngine;

[System.Serializable]
public class perspectiveDoer : MonoBehaviour {


	public virtual void  Main (){}
}
