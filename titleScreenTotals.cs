/*
 * Works out title-screen totals at start from per-channel PlayerPrefs sums for four channels.
 * Points and brains are summed separately, and each all-time key is raised only when its sum is
 * higher. The public fields hold the current sum, not the stored maximum, and the points sum is
 * also written to loadLevel on titleIMG.
 */
using UnityEngine;
using Prime31;

[System.Serializable]
public class titleScreenTotals : MonoBehaviour {
	public int mostPointsEver;
	public int mostBrainsEver;
	public int brainsForJar;
	
	public virtual void Start () {
		calcAllTimePts();
		calcAllTimeBrains();
		}
		
	public virtual void calcAllTimePts(){
		int existingAllTime = PlayerPrefs.GetInt("allTimePoints", 0);
		int oneTotal = PlayerPrefs.GetInt ("chan01totalPoints");
		int twoTotal = PlayerPrefs.GetInt ("chan02totalPoints");
		int threeTotal = PlayerPrefs.GetInt ("chan03totalPoints");
		int fourTotal = PlayerPrefs.GetInt ("chan04totalPoints");
		// Missing channel keys count as 0; for example, 100 + 250 + 0 + 0 gives 350, which is
		// saved only if allTimePoints is below 350.
		int combinedTotal = oneTotal + twoTotal + threeTotal + fourTotal;
		if (combinedTotal > existingAllTime){
			PlayerPrefs.SetInt("allTimePoints", combinedTotal);
		}
		mostPointsEver = combinedTotal;
		((loadLevel)GameObject.Find("titleIMG").GetComponent(typeof(loadLevel))).pointTotals = combinedTotal;
	}
	
	public virtual void calcAllTimeBrains(){
		int existingAllTime = PlayerPrefs.GetInt("allTimeBrains", 0);
		int oneTotal = PlayerPrefs.GetInt ("chan01totalBrains");
		int twoTotal = PlayerPrefs.GetInt ("chan02totalBrains");
		int threeTotal = PlayerPrefs.GetInt ("chan03totalBrains");
		int fourTotal = PlayerPrefs.GetInt ("chan04totalBrains");
		int combinedTotal = oneTotal + twoTotal + threeTotal + fourTotal;
		if (combinedTotal > existingAllTime){
			PlayerPrefs.SetInt("allTimeBrains", combinedTotal);
		}
		mostBrainsEver = combinedTotal;
	}
		
		
	public virtual void Main () {}
}
