namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Public: all player scores are available.
    /// Social: scores are constrained to friends and a few other select people.
    /// </summary>
    public enum LeaderboardCollection
    {
        /// <summary>
        /// These values start at 1, so a default of 0 matches neither member.
        /// </summary>
        Public = 1,
        Social = 2,
    }
}
