namespace GooglePlayGames
{
    using System;

    /// <summary>
    /// Delegate called to report progress for an id.
    /// </summary>
    internal delegate void ReportProgress(
        string id, double progress, Action<bool> callback);
}
