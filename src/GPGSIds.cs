/// <summary>
/// Achievement and leaderboard identifier strings passed as-is to the game service; SocialManager
/// uses leaderboard_score both to report scores and to open the leaderboard UI.
/// </summary>
public static class GPGSIds {
	public const string achievement_all_holes_complete = "YOUR_ACHIEVEMENT_ALL_HOLES_COMPLETE_ID";
	public const string achievement_10_holes_clear = "YOUR_ACHIEVEMENT_10_HOLES_CLEAR_ID";
	public const string achievement_20_holes_clear = "YOUR_ACHIEVEMENT_20_HOLES_CLEAR_ID";
	public const string achievement_under_100_score = "YOUR_ACHIEVEMENT_UNDER_100_SCORE_ID";
	public const string leaderboard_score = "YOUR_LEADERBOARD_SCORE_ID";
	public const string achievement_the_first_aerial_finish = "YOUR_ACHIEVEMENT_FIRST_AERIAL_FINISH_ID";
}
