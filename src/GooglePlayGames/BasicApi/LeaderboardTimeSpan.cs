namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// A time span for a leaderboard query.
    /// </summary>
    public enum LeaderboardTimeSpan
    {
        /// <summary>
        /// Show the scores over the past day.
        /// </summary>
        Daily = 1,

        /// <summary>
        /// Show the scores over the past week.
        /// </summary>
        Weekly = 2,

        /// <summary>
        /// Show the scores over all time.
        /// </summary>
        AllTime = 3,
    }
}
