/*
 * Holds per-device position and scale vectors and a pause-button transform set in the Inspector;
 * the class reads none of them.
 */
using UnityEngine;

[System.Serializable]
public class bvAdConstraints : MonoBehaviour
{
	public Vector3 iP6position;
	public Vector3 iP5position;
	public Vector3 iP4position;
	public Vector3 iPADposition;
	public Vector3 iPhone6Pposition;
	
	public Vector3 iP6scale;
	public Vector3 iP5scale;
	public Vector3 iP4scale;
	public Vector3 iPADscale;
	public Vector3 iPhone6Pscale;

	public Transform pauseButton;

}
