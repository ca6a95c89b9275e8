/*
 * Holds string constants for achievement and leaderboard identifiers. There are bronze, silver and
 * gold achievements for each of five modes (classic, wordy, fade, math and ultimate), one
 * leaderboard per mode, and three more achievements: addicted, super addicted and learner. That
 * makes twenty-three constants, not grouped by kind.
 */
namespace CopyClockResources {
	/// <summary>
	/// Being const, these values are copied into calling code at build time, so a change needs
	/// callers rebuilt.
	/// </summary>
	public static class GPGSIds {
		public const string achievement_addicted_player = "ACHIEVEMENT_ADDICTED_PLAYER_ID";
		public const string achievement_super_addicted_player = "ACHIEVEMENT_SUPER_ADDICTED_PLAYER_ID";
		public const string achievement_bronze_ultimate = "ACHIEVEMENT_BRONZE_ULTIMATE_ID";
		public const string achievement_gold_math = "ACHIEVEMENT_GOLD_MATH_ID";
		public const string leaderboard_ultimate = "LEADERBOARD_ULTIMATE_ID";
		public const string leaderboard_math = "LEADERBOARD_MATH_ID";
		public const string achievement_silver_ultimate = "ACHIEVEMENT_SILVER_ULTIMATE_ID";
		public const string achievement_silver_fade = "ACHIEVEMENT_SILVER_FADE_ID";
		public const string leaderboard_classic = "LEADERBOARD_CLASSIC_ID";
		public const string achievement_gold_classic = "ACHIEVEMENT_GOLD_CLASSIC_ID";
		public const string achievement_bronze_math = "ACHIEVEMENT_BRONZE_MATH_ID";
		public const string achievement_gold_fade = "ACHIEVEMENT_GOLD_FADE_ID";
		public const string achievement_im_a_learner = "ACHIEVEMENT_IM_A_LEARNER_ID";
		public const string achievement_silver_wordy = "ACHIEVEMENT_SILVER_WORDY_ID";
		public const string achievement_silver_math = "ACHIEVEMENT_SILVER_MATH_ID";
		public const string leaderboard_wordy = "LEADERBOARD_WORDY_ID";
		public const string achievement_bronze_classic = "ACHIEVEMENT_BRONZE_CLASSIC_ID";
		public const string leaderboard_fade = "LEADERBOARD_FADE_ID";
		public const string achievement_bronze_fade = "ACHIEVEMENT_BRONZE_FADE_ID";
		public const string achievement_bronze_wordy = "ACHIEVEMENT_BRONZE_WORDY_ID";
		public const string achievement_gold_wordy = "ACHIEVEMENT_GOLD_WORDY_ID";
		public const string achievement_silver_classic = "ACHIEVEMENT_SILVER_CLASSIC_ID";
		public const string achievement_gold_ultimate = "ACHIEVEMENT_GOLD_ULTIMATE_ID";
	}
}
