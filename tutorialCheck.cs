/*
 * Destroys its parent once the tally menu is active or the pointCount GUIText shows anything other
 * than "0". Main starts polling checkPoints every 0.2 seconds after a one-second delay.
 */
using UnityEngine;

[System.Serializable]
public class tutorialCheck : MonoBehaviour {
	public GameObject tallyMenu;
	

	
	public virtual void  checkPoints(){
		if (this.tallyMenu.activeSelf){
			Destroy(transform.parent.gameObject);}
		
		else {
			GameObject pointCounter = GameObject.Find("pointCount");
			if (pointCounter.GetComponent<GUIText>().text != "0"){
				Destroy(transform.parent.gameObject);
			}
			
		}
	}
	
		
	public virtual void  Main (){
		InvokeRepeating("checkPoints", 1, 0.2f);
		}
	}
