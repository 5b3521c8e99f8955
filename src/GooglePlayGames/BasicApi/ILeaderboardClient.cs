namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Whether it is a public or social leaderboard.
    /// </summary>
    public enum LeaderboardCollection
    {
        /// <summary>
        /// The values start at 1, so 0 is not a member. Keep these numbers as they are.
        /// </summary>
        Public = 1,
        Social = 2,
    }

    /// <summary>
    /// Initial placement on the leaderboard.
    /// </summary>
    public enum LeaderboardStart
    {
        /// <summary>
        /// Start with the top scores.
        /// </summary>
        TopScores = 1,
        /// <summary>
        /// Start with the player's own score in the middle.
        /// </summary>
        PlayerCentered = 2,
    }

    /// <summary>
    /// Timespans for submitting scores.
    /// </summary>
    public enum LeaderboardTimeSpan
    {
        /// <summary>
        /// These also start at 1. 0 is not a valid time span.
        /// </summary>
        Daily = 1,
        Weekly = 2,
        AllTime = 3,
    }
}
