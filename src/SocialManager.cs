/*
 * Singleton wrapper over Unity's Social API, with Play Games activated once when the instance is
 * built. login reuses an existing session, or asks the platform to authenticate. Showing the
 * leaderboard and reporting a score both do nothing while signed out.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.SocialPlatforms;
using System;
using GooglePlayGames;
using Com.Google.Android.Gms.Games.Stats;

public class SocialManager {

	public static SocialManager Instance {
		get { return instance; }
	}
	private static SocialManager instance = new SocialManager();

	const string leaderboard_score = GPGSIds.leaderboard_score;

	private SocialManager() {
		PlayGamesPlatform.Activate();
	}

	public bool isAuthenticated() {
		return Social.localUser.authenticated;
	}

	public void login(Action<bool> act) {
		if (Social.localUser.authenticated) {
			act(true);
		} else {
			Social.localUser.Authenticate(act);
		}
	}

	public void showLeadersBoard() {
		if (! Social.localUser.authenticated) { return; }
		PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderboard_score);
	}

	/// <summary>
	/// When signed out, act is never invoked, so a caller must not wait on it.
	/// </summary>
	public void reportScore(int value, Action<bool> act) {
		if (Social.localUser.authenticated) {
			Social.ReportScore(value, leaderboard_score, act);
		}
	}

}
