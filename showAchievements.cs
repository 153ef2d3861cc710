/*
 * Clicking this object opens the Play Games achievements screen, asking for sign-in first when the
 * player is signed out.
 */
using UnityEngine;
using Prime31;

public class showAchievements : MonoBehaviour
{
	void OnMouseDown()
	{
		if(!PlayGameServices.isSignedIn())
			PlayGameServices.authenticate();

		PlayGameServices.showAchievements();
	}
}
