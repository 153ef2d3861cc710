using UnityEngine;

[System.Serializable]
public class channelTotals : MonoBehaviour
{

	public int brains;
	public int neededBrains = 135;
	public int channelTotalPts;
	public int pointsForAchievement;

	public GameObject brainText;

	public string chanNum;
	
	public bool reportedBrains;
	public bool reportedPoints;
	// The saved totals whose percentages Play Games already holds; only growth past them is sent.
	public int sentBrains;
	public int sentPoints;

	/// <summary>
	/// Runs before the level entries' Start calls, which depend on chanNum.
	/// </summary>
	public virtual void Awake ()
	{
		// This assumes scene names like "chan01", giving chanNum "01".
		chanNum = Application.loadedLevelName.Substring (4);
		sentBrains = PlayerPrefs.GetInt (string.Empty + "chan" + chanNum + "totalBrains", 0);
		sentPoints = PlayerPrefs.GetInt (string.Empty + "chan" + chanNum + "totalPoints", 0);
	}

	public virtual void Start ()
	{
		countBrains ();
		updatePoints ();
	}

	public virtual void addBrainsToTotal ()
	{
		// Saved totals only ever grow. A lower recount leaves the stored best unchanged.
		int brainCount = PlayerPrefs.GetInt (string.Empty + "chan" + chanNum + "totalBrains", 0);
		
		if (brains > brainCount) {
			PlayerPrefs.SetInt (string.Empty + "chan" + chanNum + "totalBrains", brains);

			countBrains ();
		}

		brainText.GetComponent<GUIText> ().text = string.Empty + brains + "/" + neededBrains;
	}

	public virtual void addPointsToTotal (int levelHighScore)
	{
		channelTotalPts = channelTotalPts + levelHighScore;

		int pointsCount = PlayerPrefs.GetInt (string.Empty + "chan" + chanNum + "totalPoints", 0);

		if (channelTotalPts > pointsCount) {
			PlayerPrefs.SetInt (string.Empty + "chan" + chanNum + "totalPoints", channelTotalPts);

			updatePoints ();
		}
	}
	
	public virtual void countBrains ()
	{
		// Progress is a percentage, for example 27 of 135 lives gives 20, and each call sends only
		// what it gained since the last report. Counts of 0 and 1 are never sent.
		if (brains < neededBrains && brains > 1 && brains * 100 / neededBrains > sentBrains * 100 / neededBrains) {
			if (chanNum == "01") {
				Prime31.PlayGameServices.incrementAchievement ("ACHIEVEMENT_CHAN01_BRAINS", (brains * 100 / neededBrains - sentBrains * 100 / neededBrains));
			}

			else if (chanNum == "02") {
				Prime31.PlayGameServices.incrementAchievement ("ACHIEVEMENT_CHAN02_BRAINS", (brains * 100 / neededBrains - sentBrains * 100 / neededBrains));
			}
			sentBrains = brains;
		}

		else if (brains >= neededBrains && !reportedBrains) {
			reportedBrains = true;

			if (chanNum == "01") {
				Prime31.PlayGameServices.unlockAchievement ("ACHIEVEMENT_CHAN01_BRAINS", true);
			}
			
			else if (chanNum == "02") {
				Prime31.PlayGameServices.unlockAchievement ("ACHIEVEMENT_CHAN02_BRAINS", true);
			}
		}
	}
	
	public virtual void updatePoints ()
	{
		// The saved best, not the running sum in channelTotalPts.
		int savedTotalPts = PlayerPrefs.GetInt (string.Empty + "chan" + chanNum + "totalPoints", 0);
		GetComponent<GUIText> ().text = string.Empty + savedTotalPts;

		// When pointsForAchievement is 0, this branch never runs. For any total of 0 or more the
		// else-if is tried next and is skipped by its != 0 check, so nothing is sent. Like the
		// brains, only the percentage gained since the last report is sent.
		if (savedTotalPts < pointsForAchievement && savedTotalPts * 100 / pointsForAchievement > sentPoints * 100 / pointsForAchievement) {
			Debug.Log ("less than");
			
			if (chanNum == "01") {
				Prime31.PlayGameServices.incrementAchievement ("ACHIEVEMENT_CHAN01_POINTS", (savedTotalPts * 100 / pointsForAchievement - sentPoints * 100 / pointsForAchievement));
			}
			
			else if (chanNum == "02") {
				Prime31.PlayGameServices.incrementAchievement ("ACHIEVEMENT_CHAN02_POINTS", (savedTotalPts * 100 / pointsForAchievement - sentPoints * 100 / pointsForAchievement));
			}
			sentPoints = savedTotalPts;
		}
		
		else if (savedTotalPts >= pointsForAchievement && pointsForAchievement != 0 && !reportedPoints) {
			reportedPoints = true;
			
			if (chanNum == "01") {
				Prime31.PlayGameServices.unlockAchievement ("ACHIEVEMENT_CHAN01_POINTS", true);
			}
			
			else if (chanNum == "02") {
				Prime31.PlayGameServices.unlockAchievement ("ACHIEVEMENT_CHAN02_POINTS", true);
			}
		}
		
		// The leaderboard gets the saved best every time this runs.
		if (chanNum == "01") {
			Prime31.PlayGameServices.submitScore ("LEADERBOARD_CHAN01", savedTotalPts, string.Empty);
		}
		
		else if (chanNum == "02") {
			Prime31.PlayGameServices.submitScore ("LEADERBOARD_CHAN02", savedTotalPts, string.Empty);
		}
	}
}
