using UnityEngine;

/// <summary>
/// The level's sound effects, on the object named "extendedRules". Callers check the sound setting
/// before they ask for a sound.
/// </summary>
[System.Serializable]
public class soundManager : MonoBehaviour {
	public AudioClip fadingBoop;
	public AudioClip bSquish1;
	public AudioClip bSquish2;
	public AudioClip bSquish3;
	public AudioClip bSquish4;
	public AudioClip zSplat;
	public AudioClip zSquish1;
	public AudioClip zSquish2;
	public AudioClip zSquish3;
	public AudioClip zSquish4;
	public AudioClip crateOpenSFX;
	public AudioClip goBoomSFX;
	public AudioClip tripleBeepSFX;

	public virtual void PlaySound (AudioClip clip){
		// One shot, so sounds that overlap do not cut each other off.
		GetComponent<AudioSource>().PlayOneShot(clip, 1f);}

	public virtual void Main (){}
}
