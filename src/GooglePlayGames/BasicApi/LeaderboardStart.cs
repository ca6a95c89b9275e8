namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Determines which section of a leaderboard is displayed.
    /// </summary>
    public enum LeaderboardStart
    {
        /// <summary>
        /// Rank starts at the numerically top score in ascending order (or bottom score in descending order).
        /// </summary>
        TopScores = 1,

        /// <summary>
        /// Rank starts at the current player's score and then displays the surrounding scores. It is possible
        /// for the player to not have a score, in which case all the returned scores will be around where they
        /// would probably be ranked.
        /// </summary>
        PlayerCentered = 2,
    }
}
