/*
 * Moves its object along local up at one unit per second and destroys it after one second.
 */
using UnityEngine;

[System.Serializable]
public class pointText : MonoBehaviour {
	public Color plusColor;
	public Color minusColor;

	
	public virtual void  Start (){
		Destroy(gameObject, 1);}
		
	public virtual void  Update (){
		transform.Translate(Vector3.up * Time.deltaTime);}
	
	public virtual void  Main (){}
}
