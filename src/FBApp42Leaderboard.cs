/*
 * Feeds the leaderboard screens from App42 score boards filtered to the player's Facebook friends,
 * and posts the player's scores back. load fires four asynchronous requests; each
 * GetLeaderboardCallback hands every returned row to addData, which attaches the score to a cached
 * SocialUser (creating one for an unseen id), then calls completeLoad, which counts down
 * leaderboardsToLoad and sets loaded at zero. loadHistoricalData builds last week's snapshot
 * either from App42 through GetSnapshotCallback or, for players who never logged in, from local
 * scores plus NPCs. isAvailable gates posting and the history request.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.game;

public class FBApp42Leaderboard : ILeaderboardData {
	//APP42 KEYS
	private const string APP_42_KEY = "YOUR_APP42_API_KEY";
	private const string APP_42_SECRET = "YOUR_APP42_SECRET_KEY";
	
	/// <summary>
	/// Row limit for the two all-time boards; the weekly requests in load and loadHistoricalData
	/// ask for 10 rows instead.
	/// </summary>
	private const int NUM_TO_FETCH = 150;
	
	/// <summary>
	/// Set by completeLoad once the outstanding requests have answered; reset clears it so a later
	/// load can be awaited again.
	/// </summary>
	private bool loaded = false;
	private ScoreBoardService leaderboardService;
	/// <summary>
	/// Users shown on the leaderboard: seeded with NPCs in the constructor, then grown by addData
	/// with friends seen for the first time; nothing here removes entries.
	/// </summary>
	private List<SocialUser> dataList;
	/// <summary>
	/// Count of board requests still awaiting a callback; completeLoad decrements it.
	/// </summary>
	private int leaderboardsToLoad;

	
	/// <summary>
	/// Initializes the App42 SDK with this class's key pair, with debug logging on, and builds the
	/// score board service used by every request.
	/// </summary>
	public FBApp42Leaderboard() {
		App42Log.SetDebug(true);
		App42API.Initialize(APP_42_KEY, APP_42_SECRET);
		leaderboardService = App42API.BuildScoreBoardService();
		
		dataList = new List<SocialUser>();
		dataList.AddRange(NPCManager.getNPCS());
	}
	
	/// <summary>
	/// Returns an empty string exactly when isAvailable would be true, otherwise a localized
	/// reason, checking login before the token.
	/// </summary>
	public string getAvailabilityMessage() {
		string msg = string.Empty;
		if (GlobalState.fb == null || !GlobalState.fb.isLoggedIn()) {
			msg = Loc.t("leaderboard_fb_login");
		} else if (FB.AccessToken == null || FB.AccessToken.Length <= 0) {
			msg = Loc.t("leaderboard_fb_bad_token");
		}
		return msg;
	}
	
	/// <summary>
	/// The four callbacks may arrive in any order; loaded turns true only after all four have
	/// called completeLoad, whether they succeeded or failed.
	/// </summary>
	public void load() {
		leaderboardsToLoad = 4;
        leaderboardService.GetTopNRankersFromFacebook("high_score", FB.AccessToken, NUM_TO_FETCH, new GetLeaderboardCallback(this, LeaderboardManager.Type.Score));
		leaderboardService.GetTopNRankersFromFacebook("distance", FB.AccessToken, NUM_TO_FETCH, new GetLeaderboardCallback(this, LeaderboardManager.Type.Distance));
		
		// The weekly window runs from the start of the current week to two days past today's
		// midnight, both converted from local time to UTC. Example: if getWeekStart returns Monday
		// and today is Wednesday, the window is Monday 00:00 to Friday 00:00 local time.
		DateTime end = DateTime.Today.AddDays(2);
		DateTime weekStart = LeaderboardManager.getWeekStart();
		weekStart = TimeZone.CurrentTimeZone.ToUniversalTime(weekStart);
		end = TimeZone.CurrentTimeZone.ToUniversalTime(end);
		
		leaderboardService.GetTopNRankersFromFacebook("high_score", FB.AccessToken, weekStart, end, 10, new GetLeaderboardCallback(this, LeaderboardManager.Type.ScoreWeekly));
		leaderboardService.GetTopNRankersFromFacebook("distance", FB.AccessToken, weekStart, end, 10, new GetLeaderboardCallback(this, LeaderboardManager.Type.DistanceWeekly));
	}
	
	public void reset() {
		loaded = false;
	}
	
	/// <summary>
	/// Builds the snapshot for the week before the current one, from lastWeek up to weekStart.
	/// Players who have logged in before fetch it from App42 when a token is present, and nothing
	/// happens without one; players who never logged in get a snapshot from their stored last-week
	/// high score plus NPC scores, recorded at once.
	/// </summary>
	public void loadHistoricalData() {
		DateTime weekStart = LeaderboardManager.getWeekStart();
		DateTime lastWeek = weekStart.AddDays(-LeaderboardManager.getWeekLength());
		
		if (FBSocialClient.hasLoggedIn()) {
			if (this.isAvailable()) {
				this.leaderboardsToLoad = 4;
				this.leaderboardService.GetTopNRankersFromFacebook("high_score", FB.AccessToken, lastWeek, weekStart, 10, new GetSnapshotCallback(LeaderboardManager.Type.ScoreWeekly, lastWeek, weekStart));
			} 
		} else {
			LeaderboardSnapshot snapshot = new LeaderboardSnapshot(LeaderboardManager.Type.ScoreWeekly, lastWeek, weekStart);
			// Same key and flag that GetSnapshotCallback uses for the player's own row.
			snapshot.addScore("current_user_id", Player.getCurrent().getLastWeekHighScore(), false);
			NPCManager.addNPCScoresToSnapshot(snapshot);
			
			GlobalState.leaderboardManager.recordHistoricalData(LeaderboardManager.Type.ScoreWeekly, snapshot);
		}
	}
	
	public bool isLoaded() {
		return loaded;
	}
	
	public bool isAvailable() {
		return GlobalState.fb != null && GlobalState.fb.isLoggedIn() && FB.AccessToken != null && FB.AccessToken.Length > 0;
	}
	
	/// <summary>
	/// Returns a copy so callers can sort or filter without changing the cached list.
	/// </summary>
	public List<SocialUser> getLeaderboardData() {
		return new List<SocialUser>(dataList);
	}

	/// <summary>
	/// The player's own rows update the current SocialUser only for the weekly boards. Any other id
	/// reuses its registered SocialUser or creates one, flagged as a friend and keeping "#" plus
	/// the id as first name unless populateSocialUser finds that id in the loaded Facebook data.
	/// </summary>
	public void addData(string id, LeaderboardManager.Type type, int score)	{
		if(id == FB.UserId) {
			if(type == LeaderboardManager.Type.ScoreWeekly || type == LeaderboardManager.Type.DistanceWeekly){
				SocialUser.getCurrent().setScore(type, score);
			}
		}
		if(id != FB.UserId) {
			SocialUser user;
			if(SocialUser.exists(id)) {
				user = SocialUser.get(id);
			} else {
				user = new SocialUser();
				user.id = id;
				user.firstName = "#"+id;
				GlobalState.fb.populateSocialUser(user);
				// Added both to dataList and to the SocialUser registry, so a later load finds it
				// through SocialUser.exists and does not add it twice.
				dataList.Add(user);
				user.friend = true;
				SocialUser.add(user);
			}
			
			user.setScore(type, score);
		}
	}
	
	/// <summary>
	/// The local current user records the score even when posting is not possible.
	/// </summary>
	public void logScore(int score) {
		postLeaderboardData("high_score", score); 	
		SocialUser.getCurrent().newScore(score);
	}
	
	public void logDistance(int amt) {
		postLeaderboardData("distance", amt);
		SocialUser.getCurrent().newDistance(amt);
	}
	
	/// <summary>
	/// Counts finished requests; when the count set by load reaches zero, loaded becomes true.
	/// </summary>
	public void completeLoad(LeaderboardManager.Type type) {
		leaderboardsToLoad--;
		if(leaderboardsToLoad <= 0) {
			loaded = true;
		}
	}
	
	/// <summary>
	/// Sends the score under the Facebook user id when isAvailable; an exception while sending, or
	/// an unavailable login, is only logged and shown in TestScoreButton.msg, and the score is not
	/// kept for a retry.
	/// </summary>
	private void postLeaderboardData(string lbName, int score) {
		if(this.isAvailable()) {
			try {
				this.leaderboardService.SaveUserScore(lbName, FB.UserId, score, new SubmitScoreCallBack());
			} catch(Exception e) {
				Debug.Log ("Post score Exception: "+e.ToString());
				TestScoreButton.msg = "Post score Exception: "+e.ToString();
			}
		} else {
			Debug.Log("Leaderboard could not post to "+ lbName+": "+score);
			TestScoreButton.msg = "Leaderboard could not post to "+ lbName+": "+score;
		}
	}
}
/// <summary>
/// Result handler for SaveUserScore that only reports the outcome to the log and the
/// TestScoreButton label.
/// </summary>
public class SubmitScoreCallBack : App42CallBack {
	public SubmitScoreCallBack() {}
	public void OnSuccess(object response) {
		Debug.Log("Post score success");
		TestScoreButton.msg = "Score Success";
	}
    public void OnException(Exception e) 
    {
		Debug.Log("Post score returned exception: "+e.ToString());
		TestScoreButton.msg = "Post score returned exception: "+e.ToString();
    }
}

/// <summary>
/// Result handler for one board request in load, remembering which board type it answers.
/// </summary>
public class GetLeaderboardCallback : App42CallBack {
	private FBApp42Leaderboard lbData;
	private LeaderboardManager.Type type;
	public GetLeaderboardCallback(FBApp42Leaderboard data, LeaderboardManager.Type t){
		lbData = data;
		type = t;
	}
	public void OnSuccess(object response) 
    {
			Game game = (Game)response;
			// Score values are cast to int, dropping any fraction; the user name holds the id that
			// postLeaderboardData saved, which addData compares with FB.UserId.
			for (int i = 0; i < game.GetScoreList().Count; i++) {
				string userName = game.GetScoreList()[i].GetUserName();
				int score = (int) (game.GetScoreList()[i].GetValue());
				lbData.addData(userName, type, score);
			}
			lbData.completeLoad(type);
    }
	public void OnException(Exception e) 
    {
		SocialStatusText.errorText = "Exception: " + e.ToString();
		TestScoreButton.msg = "Get leaderboar returned exception: "+e.ToString();
		// Completing on failure too keeps the countdown in completeLoad from waiting forever for
		// this board.
		lbData.completeLoad(type);
    }
}

/// <summary>
/// Result handler for the history request, carrying the week boundaries into the snapshot it
/// builds.
/// </summary>
public class GetSnapshotCallback : App42CallBack {
	private LeaderboardManager.Type type;
	private DateTime start;
	private DateTime end;
	public GetSnapshotCallback(LeaderboardManager.Type t, DateTime startOfWeek, DateTime endOfWeek){
		type = t;
		start = startOfWeek;
		end = endOfWeek;
	}
	public void OnSuccess(object response) 
    {
			Game game = (Game)response;
			
			LeaderboardSnapshot snapshot = new LeaderboardSnapshot(LeaderboardManager.Type.ScoreWeekly, start, end);
			for (int i = 0; i < game.GetScoreList().Count; i++) {
				string userName = game.GetScoreList()[i].GetUserName();
				int score = (int) (game.GetScoreList()[i].GetValue());
				// The player's row is stored under the fixed key current_user_id with flag false;
				// others keep their Facebook ids and are flagged true.
				if(userName == FB.UserId) {
					snapshot.addScore("current_user_id", score, false);
				} else {
					snapshot.addScore(userName, score, true);
				}
			}
			
			NPCManager.addNPCScoresToSnapshot(snapshot);
		
			GlobalState.leaderboardManager.recordHistoricalData(type, snapshot);
    }
	/// <summary>
	/// On failure no snapshot is recorded.
	/// </summary>
	public void OnException(Exception e) 
    {
		SocialStatusText.errorText = "Exception: " + e.ToString();
    }
}
