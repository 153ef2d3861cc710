/*
 * A Unity component whose Start and Update callbacks are both empty, so it adds no behaviour.
 */
using UnityEngine;

public class powerUp : MonoBehaviour
{

	void Start ()
	{

	}

	void Update ()
	{

	}
}
