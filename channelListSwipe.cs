/*
 * Turns a horizontal drag on this object's collider into swipeRight or swipeLeft messages to
 * channelList, using the same threshold rule as the level tiles.
 */
using UnityEngine;

[System.Serializable]
public class channelListSwipe : MonoBehaviour
{
	
	public Vector2 touchedPosition;
	public Vector2 releasedPosition;
	public int swipeLength;
	
	public GameObject channelList;
	
	public virtual void OnMouseDown ()
	{
		touchedPosition.x = Input.mousePosition.x;
	}
	
	public virtual void OnMouseUp ()
	{
		releasedPosition.x = Input.mousePosition.x;
		
		if (releasedPosition.x > touchedPosition.x + swipeLength)
			channelList.SendMessage ("swipeRight");
		// When swipeLength is 0 or more, the two tests cannot both pass, so at most one message is
		// sent.
		if (releasedPosition.x < touchedPosition.x - swipeLength)
			channelList.SendMessage ("swipeLeft");

	}
}
