// Stand-in for the Facebook Unity SDK: signs in the account of Facebook/account.json and answers its "/me" query.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Facebook;

public static class FB {
	/// <summary>Error text the next Login answers with (tests only); null signs in.</summary>
	public static string failNextLogin = null;

	private static bool isLoggedIn = false;
	private static string userId = "";
	private static string accessToken = "";

	public static bool IsLoggedIn {
		get { return isLoggedIn; }
	}

	public static string UserId {
		get { return userId; }
	}

	public static string AccessToken {
		get { return accessToken; }
	}

	private static string accountPath {
		get { return Path.Combine(AppContext.BaseDirectory, "Facebook", "account.json"); }
	}

	public static void Init (InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null) {
		Debug.Log("FB.Init");
		LaterFrame.run(delegate {
			if (onInitComplete != null) {
				onInitComplete();
			}
		});
	}

	/// <summary>
	/// No dialog opens: the account comes from Facebook/account.json and the callback runs before
	/// Login returns, whereas the SDK answers only after its login flow.
	/// </summary>
	public static void Login (string scope, FacebookDelegate callback) {
		string error = failNextLogin;
		failNextLogin = null;
		if (error == null) {
			JSONObject account = readAccount();
			if (account == null || !account.HasField("id")) {
				error = "No stand-in account at " + accountPath;
			} else {
				isLoggedIn = true;
				userId = account["id"].str;
				accessToken = "stand-in-token-" + userId;
			}
		}
		Debug.Log(error == null ? "FB.Login " + userId : "FB.Login failed: " + error);
		if (callback != null) {
			callback(error == null ? new FBResult("{\"access_token\":\"" + accessToken + "\"}") : new FBResult("{}", error));
		}
	}

	public static void Logout () {
		Debug.Log("FB.Logout");
		isLoggedIn = false;
		userId = "";
		accessToken = "";
	}

	public static void API (string query, HttpMethod method, FacebookDelegate callback) {
		FBResult result;
		if (!isLoggedIn) {
			result = new FBResult("{}", "Not logged in");
		} else if (method == HttpMethod.GET && query != null && query.StartsWith("/me")) {
			string text = File.Exists(accountPath) ? File.ReadAllText(accountPath) : null;
			result = text != null ? new FBResult(text) : new FBResult("{}", "No stand-in account at " + accountPath);
		} else {
			result = new FBResult("{}", "Unsupported query " + query);
		}
		LaterFrame.run(delegate {
			if (callback != null) {
				callback(result);
			}
		});
	}

	private static JSONObject readAccount () {
		if (!File.Exists(accountPath)) {
			return null;
		}
		return new JSONObject(File.ReadAllText(accountPath));
	}

	public static class AppEvents {
		public static void LogEvent (string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null) {
			Debug.Log("FB.AppEvents " + logEvent);
		}
	}
}
