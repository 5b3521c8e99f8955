namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Cache consulting mode.
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// consult both local cache and server -- uses special caching heuristics
        /// </summary>
        ReadCacheOrNetwork,
        /// <summary>
        /// force fetching from the server only.
        /// </summary>
        ReadNetworkOnly,
    }
}
