// Stand-in for the Play Games plug-in, the only social platform here: sign-in always succeeds.
using System;
using UnityEngine;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public bool authenticated { get; private set; }

		public static void Activate() { Social.Active = new PlayGamesPlatform(); }
		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			Debug.Log("Play Games: signed in");
			callback(true);
		}
		public void ShowLeaderboardUI() { Debug.Log("Play Games: leaderboard opened"); }
		public void ReportScore(long score, string board, Action<bool> callback)
		{
			Debug.Log("Play Games: score " + score + " reported to " + board);
			callback(true);
		}
	}
}
