/*
 * Names three toast placements, numbered 0 to 2.
 */
using UnityEngine;


namespace Prime31
{
	public enum GPGToastPlacement
	{
		/// <summary>
		/// Zero makes Top the enum's default value.
		/// </summary>
		Top = 0,
		Bottom = 1,
		Center = 2
	}
}
