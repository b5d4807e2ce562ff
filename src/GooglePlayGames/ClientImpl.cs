/*
 * Declares the internal contracts the Play Games layer works through. IClientImpl sets popup
 * gravity and loads player stats against a native API client pointer, and it builds token clients
 * and platform configuration. TokenClient is configured through its setters and then fetches
 * tokens. It also returns email, auth code and ID token.
 */
using System;
using GooglePlayGames.BasicApi;
using UnityEngine;


namespace GooglePlayGames {
    /// <summary>
    /// The bool passed to the callback carries the outcome of the progress report.
    /// </summary>
    internal delegate void ReportProgress(string id, double progress,
            System.Action<bool> callback);

    internal interface IClientImpl {
        void SetGravityForPopups(System.IntPtr apiClient, Gravity gravity);

        /// <summary>
        /// Stats arrive through the callback as a status code paired with the stats, not as a
        /// return value.
        /// </summary>
        void GetPlayerStats(System.IntPtr apiClientPtr,
            System.Action<CommonStatusCodes, GooglePlayGames.BasicApi.PlayerStats> callback);

        TokenClient CreateTokenClient(bool reset);

        PlatformConfiguration CreatePlatformConfiguration(
            PlayGamesClientConfiguration clientConfig);
    }

    internal interface TokenClient {

        // methods for getting tokens
        string GetEmail();
        string GetAuthCode();
        string GetIdToken();
        /// <summary>
        /// The new auth code is handed to the callback rather than returned.
        /// </summary>
        void GetAnotherServerAuthCode (bool reAuthenticateIfNeeded, Action<string> callback);

        // methods for configuring token generation
        void Signout();
        void SetRequestAuthCode(bool flag, bool forceRefresh);
        void SetRequestEmail(bool flag);
        void SetRequestIdToken(bool flag);
        void SetWebClientId(string webClientId);
        void SetAccountName(string accountName);
        void AddOauthScopes(string[] scopes);
        void SetHidePopups(bool flag);
        bool NeedsToRun();
        void FetchTokens(System.Action<int> callback);
    }
}
