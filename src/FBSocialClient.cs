/*
 * Wraps the Facebook SDK for login, logout and loading the player's profile and friends.
 * initialize comes first; its callback sets initialized and, if a session already exists, loads
 * player data. login goes through logUserCallback to loadPlayerData, whose result reaches
 * userDataCallback, which fills the current SocialUser, caches each friend's JSON by id for
 * populateSocialUser, and starts the leaderboard load. loadingUser stays true across that chain,
 * so isLoggedIn reports false until the profile has arrived or failed.
 */
using UnityEngine;
using System.Collections.Generic;

public class FBSocialClient {
	private const string HAS_LOGGED_IN = "fb_has_logged_in";
	
	private bool initialized = false;
	private bool loadingUser = false;
	/// <summary>
	/// When true, login skips the SDK and feeds testData straight into userDataCallback.
	/// </summary>
	private bool fakeFB = false;
	/// <summary>
	/// Facebook JSON keyed by user id, the player under current_user_id; null until the first
	/// successful profile load, and populateSocialUser needs it set.
	/// </summary>
	private Dictionary<string, JSONObject> userData;
	private string lastError = string.Empty;
	
	private string testData = "{\"id\":\"10000001\",\"first_name\":\"Testuser\",\"picture\":{\"data\":{\"is_silhouette\":false,\"url\":\"https:\\/\\/pictures.example\\/test_user.jpg\"}},\"friends\":{\"data\":[]}";
	
	public FBSocialClient() {
	}
	
	public string getLastError() {
		return lastError;
	}
	
	public void initialize() 
	{
		FB.Init(initCallback, null);
	}
	
	public bool isInitialized() 
	{
		return initialized;
	}
	
	public void login() {
		if(!fakeFB) {
			this.loadingUser = true;
			Track.instance.socialLogin("facebook_start");
			FB.Login(string.Empty, logUserCallback);
		} else {
			userDataCallback(new FBResult(testData, null));
		}
	}
	
	public void logout() {
		FB.Logout();
		// Clears the flag read by hasLoggedIn, so loadHistoricalData then treats the player as
		// never logged in.
		Player.getCurrent().setUnlock(HAS_LOGGED_IN, false);
	}
	
	public bool isLoadingUser() {
		return loadingUser;
	}
	
	public bool isLoggedIn() {
		return !loadingUser && FB.IsLoggedIn;
	}
	
	private void loadPlayerData() {
		// Asks for the player's fields and up to 500 friends in one request.
		FB.API("/me?fields=id,first_name,picture,friends.limit(500).fields(id,first_name,picture)", Facebook.HttpMethod.GET, userDataCallback);
	}
	
	private void initCallback()
	{
		Debug.Log("Fabeook Init Returned");
		this.initialized = true;
		
		FB.AppEvents.LogEvent("fb_mobile_activate_app", null, null);
		
		if (FB.IsLoggedIn && !this.fakeFB) {
            this.loadingUser = true;
			loadPlayerData();
        }
	}
	
	private void logUserCallback(FBResult result) 
	{
		if(result.Error == null) {
			Debug.Log("Fabeook User Login Returned");
			this.loadingUser = true;
			loadPlayerData();
		} else {
			Debug.Log("Facebook User Login Failed: "+result.Error+" : "+result.Text);
			this.loadingUser = false;
			this.lastError = Loc.t("error_fb_auth_fail");
			
			TestScoreButton.msg = result.ToString() + " " + result.Error + " : " + result.Text;
		}
	}
	
	private void userDataCallback(FBResult result) 
	{
		if(result.Error == null) {
			this.loadingUser = false;
			
			Debug.Log("Fabeook User Data Returned");
			string fixedText = result.Text;
			Debug.Log(fixedText);
	        JSONObject fd = new JSONObject(fixedText);
			// Rebuilt on each successful load, so friends no longer returned drop out.
			userData = new Dictionary<string, JSONObject>();
			
			userData["current_user_id"] = fd;
			extractSocialData(SocialUser.getCurrent(), userData["current_user_id"]);
			
			if(fd.HasField("friends") && fd["friends"].HasField("data")) {
				JSONObject friends = fd["friends"]["data"];
				for(int i=0; i<friends.list.Count; i++) {
					if(friends[i].HasField("id")){
						// Friend entries without an id are skipped.
						userData[friends[i]["id"].str] = friends[i];
					}
				}
			}
			
			if(GlobalState.leaderboardManager.isAvailable()) {
				GlobalState.leaderboardManager.load();
			}
			
			Player.getCurrent().setUnlock(HAS_LOGGED_IN, true);
			Track.instance.socialLogin("facebook_success");
		} else {
			Debug.Log("Fabeook User Data Failed");
			this.loadingUser = false;
			this.lastError = Loc.t("error_fb_user_data_fail");
		}
	}

	private static void extractSocialData(SocialUser user, JSONObject data) {
		// Passes user.id as the fallback when the data has no first_name; the picture changes only
		// when the full picture.data.url path exists.
		user.firstName = JSONUtils.getString(data, "first_name", user.id);
		if(data.HasField("picture") && data["picture"].HasField("data") && data["picture"]["data"].HasField("url")) {
			user.picture = data["picture"]["data"]["url"].str;
		}
	}

	public void populateSocialUser(SocialUser user) {
		if(userData.ContainsKey(user.id)) {
			extractSocialData(user, userData[user.id]);
		}
	}
	
	/// <summary>
	/// True from the first successful profile load until logout clears it.
	/// </summary>
	public static bool hasLoggedIn() {
		return Player.getCurrent().checkUnlock(HAS_LOGGED_IN);
	}
}
