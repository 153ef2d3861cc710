/*
 * Rotates each splatter about Z by a random whole degree from 0 to 359 when it awakes.
 */
using UnityEngine;

[System.Serializable]
public class splatterRules : MonoBehaviour {

	
	public virtual void Awake () {
		int angle = Random.Range(0,360);
		transform.localRotation = Quaternion.Euler(0, 0, angle);}
		
		
	public virtual void Main () {}
}
