/*
 * Platform hooks that create the platform configuration and a token client for a player id, and
 * fetch player stats from a native API client pointer, reporting a status code.
 */
using UnityEngine;
using System;
using GooglePlayGames.Native.PInvoke;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames 
{
    internal interface IClientImpl {

        GooglePlayGames.Native.PInvoke.PlatformConfiguration CreatePlatformConfiguration();

        TokenClient CreateTokenClient(string playerId, bool reset);


        void GetPlayerStats(System.IntPtr apiClientPtr, Action<CommonStatusCodes, PlayerStats> callback);

    }
}
