namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// The source of data from which PGS gets it data.
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// Attempt to fetch data from a source the player's local device (which
        /// is assumed to be the fastest), then
        /// chain to fetching from a remote source.
        /// </summary>
        ReadCacheOrNetwork = 0,

        /// <summary>
        /// Fetch data from a remote source, assuming the device is
        /// connected to the internet. This assumption is not checked.
        /// </summary>
        ReadNetworkOnly = 1,
    }
}
