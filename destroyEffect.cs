/*
 * Removes its own GameObject tillDeath seconds after it starts.
 */
using UnityEngine;

[System.Serializable]
public class destroyEffect : MonoBehaviour
{
	public float tillDeath;

	public virtual void Start ()
	{
		Destroy (gameObject, tillDeath);	
	}
}
