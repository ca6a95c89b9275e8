using UnityEngine;
using CopyClockResources;

/// <summary>
/// Records an achievement in the save beside it and reports it to Play Games.
/// </summary>
public class AchievementActor : MonoBehaviour {
	/// <summary>
	/// Play Games ids in AchievementList order, kept in step with it by hand.
	/// </summary>
	private static readonly string[] achievementIds = {
		GPGSIds.achievement_im_a_learner,
		GPGSIds.achievement_bronze_classic, GPGSIds.achievement_silver_classic, GPGSIds.achievement_gold_classic,
		GPGSIds.achievement_bronze_wordy, GPGSIds.achievement_silver_wordy, GPGSIds.achievement_gold_wordy,
		GPGSIds.achievement_bronze_fade, GPGSIds.achievement_silver_fade, GPGSIds.achievement_gold_fade,
		GPGSIds.achievement_bronze_math, GPGSIds.achievement_silver_math, GPGSIds.achievement_gold_math,
		GPGSIds.achievement_bronze_ultimate, GPGSIds.achievement_silver_ultimate, GPGSIds.achievement_gold_ultimate,
		GPGSIds.achievement_addicted_player, GPGSIds.achievement_super_addicted_player
	};

	public void AchievementCompleted(int achNum) {
		StoreData data = GetComponent<StoreData> ();
		// StoreData writes all its fields back, so it loads the save first or the rest is lost.
		data.ItemCheck ();
		data.AchievementCompleted (achNum);
		Social.ReportProgress (achievementIds [achNum], 100.0, success => Debug.Log ("Achievement " + achievementIds [achNum] + " reported: " + success));
	}
}
