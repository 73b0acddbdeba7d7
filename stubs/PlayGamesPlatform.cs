// Stand-in for Google Play Games, a sign-in and leaderboard service that is not rebuilt: the local
// user's sign-in succeeds, each leaderboard keeps its best score on this machine, and showing a
// board prints it.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		static readonly PlayGamesPlatform instance = new PlayGamesPlatform();
		readonly Dictionary<string, long> best = new Dictionary<string, long>();

		/// <summary>Makes this service the one that Social talks to.</summary>
		public static void Activate() => Social.Active = instance;

		public ILocalUser localUser => this;

		public void Authenticate(Action<bool> callback) => callback(true);

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!best.TryGetValue(board, out long old) || score > old) best[board] = score;
			callback(true);
		}

		public void ShowLeaderboardUI(string board) =>
			Debug.Log("Leaderboard " + board + ": " + (best.TryGetValue(board, out long score) ? "best " + score : "no scores"));
	}
}
