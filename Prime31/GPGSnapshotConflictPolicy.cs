/*
 * Names two snapshot conflict policies with fixed numeric values.
 */
using UnityEngine;


namespace Prime31
{
	public enum GPGSnapshotConflictPolicy
	{
		/// <summary>
		/// Numbering starts at 2, so the default of 0 matches no member.
		/// </summary>
		LastKnownGood = 2,
		MostRecentlyModified = 3,
	}
}
