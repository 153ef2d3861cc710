/*
 * Tints the Ray1 and Ray2 bones of this object's SmoothMoves bone animation with a colour pair
 * picked by the loaded scene's name.
 */
using UnityEngine;

[System.Serializable]
public class lightRayColors : MonoBehaviour {
	
	
	//color values
	public Color chan1color1;
	public Color chan1color2;
	
	public Color chan2color1;
	public Color chan2color2;
	
	public Color chan3color1;
	public Color chan3color2;
	
	public Color chan4color1;
	public Color chan4color2;
	
	public void Start () {
		// A scene named anything but chan01 to chan04 matches no branch, so Start leaves both bone
		// colours unchanged.
		if (Application.loadedLevelName == "chan01"){
		GetComponent<SmoothMoves.BoneAnimation>().SetBoneColor("Ray1", chan1color1, 1f);
		GetComponent<SmoothMoves.BoneAnimation>().SetBoneColor("Ray2", chan1color2, 1f);
		}
		else if (Application.loadedLevelName == "chan02"){
		GetComponent<SmoothMoves.BoneAnimation>().SetBoneColor("Ray1", chan2color1, 1f);
		GetComponent<SmoothMoves.BoneAnimation>().SetBoneColor("Ray2", chan2color2, 1f);
		}
		else if (Application.loadedLevelName == "chan03"){
		GetComponent<SmoothMoves.BoneAnimation>().SetBoneColor("Ray1", chan3color1, 1f);
		GetComponent<SmoothMoves.BoneAnimation>().SetBoneColor("Ray2", chan3color2, 1f);
		}
		else if (Application.loadedLevelName == "chan04"){
		GetComponent<SmoothMoves.BoneAnimation>().SetBoneColor("Ray1", chan4color1, 1f);
		GetComponent<SmoothMoves.BoneAnimation>().SetBoneColor("Ray2", chan4color2, 1f);
		}
	}
	public void Main () {	
	}
}
