/*
 * Jitters this transform's position and z rotation around the pose saved in Awake. Shake arms it,
 * and Update lowers the strength each frame, then restores the saved pose once the strength
 * reaches zero.
 */
using System;
using UnityEngine;

[Serializable]
public class CamShake : MonoBehaviour{
	public Vector3 originPosition;
	public Quaternion originRotation;
	public float shake_decay;
	public float shake_intensity;
	public virtual void  Awake (){
		originPosition = transform.position;
		originRotation = transform.rotation;
	}
	public virtual void  Update (){
		if (shake_intensity > 0) {
			transform.position = originPosition + UnityEngine.Random.insideUnitSphere * shake_intensity;
			Quaternion rotation = transform.rotation;
			rotation.z = ((UnityEngine.Random.Range(- shake_intensity, shake_intensity)) * .2f);
			transform.rotation = rotation;
			shake_intensity -= shake_decay * Time.deltaTime;
			// Once the shake dies out, the camera goes back to its Awake pose.
			if (shake_intensity <= 0) {
				transform.position = originPosition;
				transform.rotation = originRotation;
			}
		}
	}
	/// <summary>
	/// Example: an intensity of 0.3 decaying at 0.5 per second lasts about 0.6 seconds, and a
	/// repeat call restarts the shake at full strength.
	/// </summary>
	public virtual void  Shake (){
		shake_intensity=0.3f;
		shake_decay=0.5f;
	}
	public virtual void  Main (){
	}
}
