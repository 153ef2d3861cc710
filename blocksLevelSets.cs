/*
 * Pages a row of level sets horizontally. swipeLeft and swipeRight step activeSet within 1 to
 * totalSets. Each frame, Update eases levelSets toward the x for that page and colours three dots
 * to mark it. Start removes the AdMob Android banner.
 */
using UnityEngine;
using Prime31;

[System.Serializable]
public class blocksLevelSets : MonoBehaviour
{

	public int activeSet = 1;
	public int totalSets = 3;
	public Vector3 hidden;
	public Vector3 shown;
	public GameObject set1;
	public GameObject set2;
	public GameObject set3;
	public GameObject set4;
	public GameObject set5;

	public bool nextSet;
	public Transform levelSets;
	public Vector3 levelSet2showing;

	public GameObject dot1;
	public GameObject dot2;
	public GameObject dot3;
	public Color dotSelected;
	public Color dotUnselected;

	public virtual void Start ()
	{
		AdMobAndroid.destroyBanner ();
	}

	public virtual void Update ()
	{
		if (activeSet == 1) {
			// Each frame covers 10 × deltaTime of the remaining distance, about a sixth at 60 fps,
			// so x approaches 0 without overshooting.
			float newX = Mathf.Lerp (levelSets.transform.localPosition.x, 0, 10 * Time.deltaTime);
			
			Vector3 temp = levelSets.transform.position;
			temp.x = newX;
			levelSets.transform.position = temp;
			
			((SpriteRenderer)dot1.GetComponent (typeof(SpriteRenderer))).color = dotSelected;
			((SpriteRenderer)dot2.GetComponent (typeof(SpriteRenderer))).color = dotUnselected;
			((SpriteRenderer)dot3.GetComponent (typeof(SpriteRenderer))).color = dotUnselected;
		}
		
		else if (activeSet == 2) {
			
			// Pages are 6 units apart, so set 2 sits at -6 and set 3 at -12. An activeSet above 3
			// matches no branch and leaves the row where it is.
			float newX = Mathf.Lerp (levelSets.transform.localPosition.x, -6, 10 * Time.deltaTime);
			
			Vector3 temp = levelSets.transform.position;
			temp.x = newX;
			levelSets.transform.position = temp;
			
			((SpriteRenderer)dot1.GetComponent (typeof(SpriteRenderer))).color = dotUnselected;
			((SpriteRenderer)dot2.GetComponent (typeof(SpriteRenderer))).color = dotSelected;
			((SpriteRenderer)dot3.GetComponent (typeof(SpriteRenderer))).color = dotUnselected;
		}
		
		else if (activeSet == 3) {
			
			float newX = Mathf.Lerp (levelSets.transform.localPosition.x, -12, 10 * Time.deltaTime);
			
			Vector3 temp = levelSets.transform.position;
			temp.x = newX;
			levelSets.transform.position = temp;
			
			((SpriteRenderer)dot1.GetComponent (typeof(SpriteRenderer))).color = dotUnselected;
			((SpriteRenderer)dot2.GetComponent (typeof(SpriteRenderer))).color = dotUnselected;
			((SpriteRenderer)dot3.GetComponent (typeof(SpriteRenderer))).color = dotSelected;
		}
	}

	public virtual void swipeRight ()
	{

		// Moves back one page; at set 1 nothing changes.
		if (activeSet > 1 && activeSet <= totalSets)
			activeSet--;
	}

	public virtual void swipeLeft ()
	{
		// Moves forward one page; at totalSets nothing changes.
		if (activeSet >= 1 && activeSet < totalSets)
			activeSet++;
	}
}
