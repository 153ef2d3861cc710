/*
 * On a tap, starts Play Games authentication if the player is not signed in, then shows the
 * leaderboards.
 */
using UnityEngine;
using Prime31;

[System.Serializable]
public class showLeaderboard : MonoBehaviour {


	public virtual void OnMouseDown () {
		if(!PlayGameServices.isSignedIn())
		PlayGameServices.authenticate();
		
		PlayGameServices.showLeaderboards();
	}
	
	public virtual void Main () {}
}
