using System;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
    /// <summary>
    /// Interface for a class which can obtain a server auth code.
    /// </summary>
    internal interface TokenClient
    {
        /// <summary>
        /// The synchronous form returns the email directly, with no status code.
        /// </summary>
        string GetEmail();
        /// <summary>
        /// The asynchronous form delivers a status code with the email, so a failed lookup can be
        /// told apart from a returned value.
        /// </summary>
        void GetEmail(Action<CommonStatusCodes, string> callback);

        /// <summary>
        /// Gets the access token for the currently logged in user.
        /// If credentials are not available, null is returned.
        /// </summary>
        string GetAccessToken();

        /// <summary>
        /// Gets an id token for the currently logged in user, specifying
        /// the server client id if a new token needs to be retrieved.
        /// Note that a cached token may be returned if one is available
        /// and has not yet expired.
        /// </summary>
        /// <param name="serverClientId">Server client identifier.</param>
        /// <param name="idTokenCallback">Callback executed with the retrieved id token.</param>
        void GetIdToken(string serverClientId, Action<string> idTokenCallback);

        /// <summary>
        /// Sets the rationale to be used when consent is required, but
        /// no UI is present.   This can happen in situations where the
        /// underlying authentication has expired and silent sign-in cannot
        /// be completed.
        /// </summary>
        /// <param name="rationale">The rationale to display to the
        /// user on why they should allow this game permission.</param>
        void SetRationale(string rationale);
    }
}
