/*
 * A splash screen that starts a silent Play Games sign-in when not already signed in, then loads
 * levelToLoad once more than secTilLoad seconds have passed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class createdBySplash : MonoBehaviour
{
	public float timer;
	public int secTilLoad;
	public string levelToLoad;

	public virtual void Awake ()
	{
		if (!Prime31.PlayGameServices.isSignedIn ())
			Prime31.PlayGameServices.attemptSilentAuthentication ();
	}

	public virtual void Start ()
	{
		timer = 0;
	}

	public virtual void Update ()
	{
		timer = timer + Time.deltaTime;

		// The comparison is strict, so with secTilLoad 2 the load happens on the first frame after
		// two seconds.
		if (timer > secTilLoad)
			SceneManager.LoadScene (levelToLoad);
	}
}
