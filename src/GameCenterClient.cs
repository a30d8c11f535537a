/*
 * Connects to Game Center and forwards scores, distances and achievements to it. All state is
 * static, so every instance shares one connection: connect registers the authentication listeners
 * once, then starts authentication unless one is running or done, and the listener results set
 * sessionConnected or clear connecting. Score and distance reports are dropped silently until
 * sessionConnected is true, while the player's GAMECENTER_CONNECT_FLAG records that a connection
 * has ever succeeded.
 */
using UnityEngine;

public class GameCenterClient: IAchievementsClient, ISecondaryLeaderboard {
	public const string GAMECENTER_CONNECT_FLAG = "ios_gamecenter_connected";
	
	private static bool connecting = false;
	private static bool initialized = false;
	
	public GameCenterClient() {
	}
	
	private static bool sessionConnected = false;
	public static bool isAccountConnected() {
		Player player = Player.getCurrent();
		return player.checkUnlock(GAMECENTER_CONNECT_FLAG);
	}
	
	public static bool isSessionConnected() {
		return sessionConnected;
	}
	
	public static bool isConnecting() {
		return connecting;
	}
	
	public static void connect() {
		init();
		if(!connecting && !sessionConnected) {
			GameCenterManager.init();
			connecting = true;
		}
	}
	
	public static void showLeaderboards() {
		if(GameCenterClient.sessionConnected) {
			GameCenterManager.showLeaderBoards();
		}
	}
	
	public static void recordScore(int amount){
		if(GameCenterClient.sessionConnected) {
			Debug.Log("_____ Reporting score: " + amount + " to high_score_global");
			GameCenterManager.reportScore(amount, "high_score_global");
		}
	}

	public static void recordDistance(int amount){
		if(GameCenterClient.sessionConnected) {
			Debug.Log("_____ Reporting distance: " + amount + " to distance");
			GameCenterManager.reportScore(amount,"distance");
		}
	}
	
	private static void init() {
		if(!initialized) {
			GameCenterManager.dispatcher.addEventListener("game_center_player_authenticated", ConnectionSuccess);
			GameCenterManager.dispatcher.addEventListener("game_center_player_authentification_failed", ConnectionFailed);
			initialized = true;
		}
	}
	
   /// <summary>
   /// Sets the player flag and persists the user only the first time; later sessions just mark the
   /// session connected.
   /// </summary>
   static void ConnectionSuccess (CEvent e) {
		Debug.Log("Game Center Connected");
		if(!isAccountConnected()) {
			Player player = Player.getCurrent();
			player.setUnlock(GAMECENTER_CONNECT_FLAG, true);
			User.getCurrent().persist();
		}
		GameCenterClient.sessionConnected = true;
		GameCenterClient.connecting = false;
    }
	
	/// <summary>
	/// Leaves sessionConnected false, so the next connect call starts authentication again.
	/// </summary>
	static void ConnectionFailed(CEvent e) {
		TestScoreButton.msg = e.name + ":" + e.ToString();
		GameCenterClient.connecting = false;
	}
	
	public void logScore(int amount) {
		GameCenterClient.recordScore(amount);
	}
	
  	public void logDistance(int amount) {
		GameCenterClient.recordDistance(amount);
	}

	public bool canUnlockAchievement() {
		return isSessionConnected();
	}
	
	/// <summary>
	/// Submits at 100 percent with no session check here; canUnlockAchievement reports whether a
	/// session is up.
	/// </summary>
	public void unlockAchievement(Achievement cheevo) { 
		GameCenterManager.submitAchievement(100, cheevo.iosId, true);
	}
}
