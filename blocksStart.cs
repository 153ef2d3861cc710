/*
 * A start-screen button. A touch that begins on its collider loads blocksLevel1 until the
 * blocksLevel1 key exists, and loads blocksMainMenu after that.
 */
using UnityEngine;

[System.Serializable]
public class blocksStart : MonoBehaviour
{
	public bool level1;

	public virtual void Start ()
	{
		level1 = PlayerPrefs.HasKey ("blocksLevel1");
	}

	public virtual void Update ()
	{
		if (Input.touchCount > 0) {
			if (Input.GetTouch (0).phase == TouchPhase.Began) {
				Ray ray = Camera.main.ScreenPointToRay (Input.GetTouch (0).position);
				RaycastHit hit;
				// The ray only tests this object's collider, up to 100 units away.
				if (GetComponent<Collider> ().Raycast (ray, out hit, 100))
					if (hit.collider.gameObject.name == this.gameObject.name)
						if (!level1)
							Application.LoadLevel ("blocksLevel1");
						else if (level1)
							Application.LoadLevel ("blocksMainMenu");
			}
		}
	}
}
