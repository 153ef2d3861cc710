/*
 * Rocket block that toggles a boost on each mouse release. Starting a boost needs fuel above zero;
 * it zeroes velocity and locks rotation. While boosting, Update burns fuel at fuelBurnSpeed per
 * second, clamps each velocity axis to -2..3 and pushes along the block's up direction. A second
 * release, or running out of fuel, ends the boost, but only the manual release unlocks rotation.
 */
using UnityEngine;

[System.Serializable]
public class rocketBlockRules : MonoBehaviour {
	public bool boosting;
	public float initialForce = 15;
	public float fuel;
	public float fuelBurnSpeed = 1.1f;
	public GameObject aniPrefab;
	
	public virtual void  Awake (){
		// The spawned aniPrefab copy is parented to the block so it moves with it.
		GameObject arrowClone = Instantiate(aniPrefab, transform.position, transform.rotation) as GameObject;
        arrowClone.transform.parent = transform;}
	
	public virtual void  Start (){
		// Fuel is reset to 10 at start, overriding the inspector; at the default burn of 1.1 per
		// second that gives about 9.1 seconds of boost.
		fuel = 10;}
	
	public virtual void  Update (){
		if (boosting){
			fuel -= Time.deltaTime * fuelBurnSpeed;
			
			// Dropping below zero ends the boost, but the clamp and force below still apply this
			// frame.
			if(fuel < 0){
				boosting = false;
			}
			
			Vector2 velocity = GetComponent<Rigidbody2D>().velocity;
			velocity.y = Mathf.Clamp(velocity.y, -2, 3);
			GetComponent<Rigidbody2D>().velocity = velocity;
			velocity = GetComponent<Rigidbody2D>().velocity;
	        velocity.x = Mathf.Clamp(velocity.x, -2, 3);
			GetComponent<Rigidbody2D>().velocity = velocity;
	        
	        GetComponent<Rigidbody2D>().AddForce(transform.up * initialForce);}}
	
	public virtual void  OnMouseUp (){
		if (boosting){
			GetComponent<Rigidbody2D>().fixedAngle = false;
			boosting = false;
			}
			
			
		else if (fuel > 0){
			Vector2 velocity = GetComponent<Rigidbody2D>().velocity;
			velocity.y = 0;
			GetComponent<Rigidbody2D>().velocity = velocity;
			velocity = GetComponent<Rigidbody2D>().velocity;
			velocity.x = 0;
			GetComponent<Rigidbody2D>().velocity = velocity;
			GetComponent<Rigidbody2D>().fixedAngle = true;
			boosting = true;}
			}
	
	public virtual void  Main (){}
}
