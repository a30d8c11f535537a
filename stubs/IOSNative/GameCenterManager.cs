// Stand-in for the iOS native plug-in: Game Center that signs in half a second later (or refuses, when a test asks) and records scores and achievements.
using System.Collections.Generic;
using UnityEngine;

public static class GameCenterManager {
	private static EventDispatcher mDispatcher = new EventDispatcher();

	/// <summary>Every submitAchievement call: achievement id and percent, in order.</summary>
	public static List<KeyValuePair<string, float>> submittedAchievements = new List<KeyValuePair<string, float>>();
	/// <summary>How many times showLeaderBoards was called.</summary>
	public static int leaderBoardsShown = 0;
	/// <summary>Set by a test: the next sign-in fails.</summary>
	public static bool refuseNextSignIn = false;

	public static EventDispatcher dispatcher {
		get { return mDispatcher; }
	}

	public static void init () {
		Debug.Log("GameCenter init");
		// Signing in takes half a second, as a server would.
		LaterFrame.after(30, delegate {
			if (refuseNextSignIn) {
				refuseNextSignIn = false;
				mDispatcher.dispatch("game_center_player_authentification_failed", "refused");
				return;
			}
			Debug.Log("GameCenter player authenticated");
			mDispatcher.dispatch("game_center_player_authenticated", "stand-in player");
		});
	}

	public static void showLeaderBoards () {
		leaderBoardsShown++;
		Debug.Log("GameCenter showLeaderBoards");
	}

	public static void reportScore (int score, string leaderboardId) {
		Debug.Log("GameCenter reportScore " + leaderboardId + " " + score);
	}

	public static void submitAchievement (float percent, string achievementId, bool isCompleteNotification) {
		submittedAchievements.Add(new KeyValuePair<string, float>(achievementId, percent));
		Debug.Log("GameCenter submitAchievement " + achievementId + " " + percent);
	}
}
