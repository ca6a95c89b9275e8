using System;
using GooglePlayGames.BasicApi;
using GooglePlayGames.Native.PInvoke;

namespace GooglePlayGames
{

    /// <summary>
    /// Factory for creating the native-layer implementation of Play Games Services (PGS) clients.
    /// </summary>
    internal interface IClientImpl
    {
        PlatformConfiguration CreatePlatformConfiguration();

        /// <summary>
        /// Creates the client that can be used to generate OAuth authorization tokens, after fetching
        /// confirmation from the player to grant access to the application.
        /// </summary>
        /// <returns>The token client.</returns>
        /// <param name="playerId">Identifier for player.</param>
        /// <param name="reset">True to wipe out any cached authorization tokens for this player, whether or not they have expired.</param>
        TokenClient CreateTokenClient(string playerId, bool reset);
    }

    /// <summary>
    /// Supplies the email and tokens for the signed-in player. There are sync and callback forms
    /// for the email, and the ID token comes through a callback.
    /// </summary>
    internal interface TokenClient
    {
        string GetEmail();
        void GetEmail(Action<CommonStatusCodes, string> callback);
        string GetAccessToken();
        void GetIdToken(string serverClientId, Action<string> idTokenCallback);

        /// <summary>
        /// Set the message used to explain to the user why the
        /// <see cref="GetAccessToken"/> and <see cref="GetIdToken"/> authorization would be
        /// necessary.
        /// </summary>
        void SetRationale(string rationale);
    }
}
