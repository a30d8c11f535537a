// Stand-in for the App42 C# SDK: an in-memory score board shared by the process; answers on a later frame.
using System.Collections.Generic;

namespace com.shephertz.app42.paas.sdk.csharp.game {
	public class ScoreBoardService {
		// Every saved score, all boards, oldest first.
		private static List<KeyValuePair<string, Game.Score>> saved = new List<KeyValuePair<string, Game.Score>>();

		internal ScoreBoardService () {
		}

		public void SaveUserScore (string gameName, string userName, int score, App42CallBack callBack) {
			Game.Score entry = new Game.Score(userName, score, System.DateTime.UtcNow);
			lock (saved) {
				saved.Add(new KeyValuePair<string, Game.Score>(gameName, entry));
			}
			App42Log.log("SaveUserScore " + gameName + " " + userName + " " + score);
			Game answer = new Game(new List<Game.Score> { entry });
			answerLater(callBack, answer, null);
		}

		public void GetTopNRankersFromFacebook (string gameName, string fbAccessToken, int max, App42CallBack callBack) {
			rankers(gameName, fbAccessToken, null, null, max, callBack);
		}

		public void GetTopNRankersFromFacebook (string gameName, string fbAccessToken, System.DateTime startDate, System.DateTime endDate, int max, App42CallBack callBack) {
			rankers(gameName, fbAccessToken, startDate.ToUniversalTime(), endDate.ToUniversalTime(), max, callBack);
		}

		/// <summary>
		/// The token only has to be non-empty and is never checked. Every user's best score on the
		/// board is ranked here, whereas App42 ranks only the Facebook friends of the token's
		/// owner.
		/// </summary>
		private void rankers (string gameName, string fbAccessToken, System.DateTime? start, System.DateTime? end, int max, App42CallBack callBack) {
			App42Log.log("GetTopNRankersFromFacebook " + gameName + " max " + max + (start.HasValue ? " from " + start.Value.ToString("u") + " to " + end.Value.ToString("u") : ""));
			if (fbAccessToken == null || fbAccessToken.Length == 0) {
				answerLater(callBack, null, new System.Exception("App42 Facebook access token is empty"));
				return;
			}
			Dictionary<string, Game.Score> best = new Dictionary<string, Game.Score>();
			List<string> order = new List<string>();
			lock (saved) {
				foreach (KeyValuePair<string, Game.Score> pair in saved) {
					Game.Score s = pair.Value;
					if (pair.Key != gameName) continue;
					if (start.HasValue && (s.GetCreatedOn() < start.Value || s.GetCreatedOn() > end.Value)) continue;
					Game.Score old;
					if (!best.TryGetValue(s.GetUserName(), out old)) {
						order.Add(s.GetUserName());
						best[s.GetUserName()] = s;
					} else if (s.GetValue() > old.GetValue()) {
						best[s.GetUserName()] = s;
					}
				}
			}
			List<Game.Score> list = new List<Game.Score>();
			foreach (string user in order) {
				list.Add(best[user]);
			}
			// Highest first; ties keep the earlier entry first.
			List<Game.Score> sorted = new List<Game.Score>();
			foreach (Game.Score s in list) {
				int i = 0;
				while (i < sorted.Count && sorted[i].GetValue() >= s.GetValue()) i++;
				sorted.Insert(i, s);
			}
			if (max >= 0 && sorted.Count > max) {
				sorted.RemoveRange(max, sorted.Count - max);
			}
			answerLater(callBack, new Game(sorted), null);
		}

		private static void answerLater (App42CallBack callBack, Game answer, System.Exception error) {
			if (callBack == null) return;
			LaterFrame.run(delegate {
				if (error != null) {
					callBack.OnException(error);
				} else {
					callBack.OnSuccess(answer);
				}
			});
		}
	}
}
