/// <summary>
/// Groups the string identifiers for the Android game services: one leaderboard identifier and one
/// achievement identifier for each level from 1 to 25. Because these are const, each value is
/// compiled into any code that reads it, so changing one means rebuilding those callers.
/// </summary>
public static class BallDestructorRessources
{
	// --------------------------- RESSOURCES ANDROID ---------------------------
	//Android Ressources
	public const string leaderboard_ranking = "LEADERBOARD_RANKING_ID";
	/// <summary>
	/// Achievement constants follow the pattern achievement_level_N holding ACHIEVEMENT_LEVEL_N_ID,
	/// with N running from 1 to 25.
	/// </summary>
	public const string achievement_level_1 = "ACHIEVEMENT_LEVEL_1_ID";
	public const string achievement_level_2 = "ACHIEVEMENT_LEVEL_2_ID";
	/// <summary>
	/// The level 3 constant is named with two underscores, so code must refer to it as
	/// achievement_level__3.
	/// </summary>
	public const string achievement_level__3 = "ACHIEVEMENT_LEVEL_3_ID";
	public const string achievement_level_4 = "ACHIEVEMENT_LEVEL_4_ID";
	public const string achievement_level_5 = "ACHIEVEMENT_LEVEL_5_ID";
	public const string achievement_level_6 = "ACHIEVEMENT_LEVEL_6_ID";
	public const string achievement_level_7 = "ACHIEVEMENT_LEVEL_7_ID";
	public const string achievement_level_8 = "ACHIEVEMENT_LEVEL_8_ID";
	public const string achievement_level_9 = "ACHIEVEMENT_LEVEL_9_ID";
	public const string achievement_level_10 = "ACHIEVEMENT_LEVEL_10_ID";
	public const string achievement_level_11 = "ACHIEVEMENT_LEVEL_11_ID";
	public const string achievement_level_12 = "ACHIEVEMENT_LEVEL_12_ID";
	public const string achievement_level_13 = "ACHIEVEMENT_LEVEL_13_ID";
	public const string achievement_level_14 = "ACHIEVEMENT_LEVEL_14_ID";
	public const string achievement_level_15 = "ACHIEVEMENT_LEVEL_15_ID";
	public const string achievement_level_16 = "ACHIEVEMENT_LEVEL_16_ID";
	public const string achievement_level_17 = "ACHIEVEMENT_LEVEL_17_ID";
	public const string achievement_level_18 = "ACHIEVEMENT_LEVEL_18_ID";
	public const string achievement_level_19 = "ACHIEVEMENT_LEVEL_19_ID";
	public const string achievement_level_20 = "ACHIEVEMENT_LEVEL_20_ID";
	public const string achievement_level_21 = "ACHIEVEMENT_LEVEL_21_ID";
	public const string achievement_level_22 = "ACHIEVEMENT_LEVEL_22_ID";
	public const string achievement_level_23 = "ACHIEVEMENT_LEVEL_23_ID";
	public const string achievement_level_24 = "ACHIEVEMENT_LEVEL_24_ID";
	/// <summary>
	/// Level 25 is the last achievement constant, and no identifier is declared beyond it.
	/// </summary>
	public const string achievement_level_25 = "ACHIEVEMENT_LEVEL_25_ID";
}
