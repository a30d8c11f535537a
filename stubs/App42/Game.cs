// Stand-in for the App42 C# SDK: a score board's answer, a list of scores.
using System.Collections.Generic;

namespace com.shephertz.app42.paas.sdk.csharp.game {
	public class Game {
		private List<Score> scoreList;

		internal Game (List<Score> scores) {
			this.scoreList = scores;
		}

		public IList<Score> GetScoreList () {
			return scoreList;
		}

		public class Score {
			private string userName;
			private double value;
			private System.DateTime createdOn;

			internal Score (string userName, double value, System.DateTime createdOn) {
				this.userName = userName;
				this.value = value;
				this.createdOn = createdOn;
			}

			public string GetUserName () {
				return userName;
			}

			public double GetValue () {
				return value;
			}

			internal System.DateTime GetCreatedOn () {
				return createdOn;
			}
		}
	}
}
