// Stand-in for the App42 C# SDK: set-up, logging switch and the callback interface.
namespace com.shephertz.app42.paas.sdk.csharp {
	public interface App42CallBack {
		void OnSuccess (object response);
		void OnException (System.Exception e);
	}

	public static class App42Log {
		private static bool debug = false;

		public static void SetDebug (bool isDebug) {
			debug = isDebug;
		}

		internal static void log (string message) {
			if (debug) {
				UnityEngine.Debug.Log("App42 " + message);
			}
		}
	}

	public static class App42API {
		private static com.shephertz.app42.paas.sdk.csharp.game.ScoreBoardService scoreBoardService;

		/// <summary>
		/// Both keys are ignored here, whereas the real SDK's Initialize registers them for later
		/// service calls.
		/// </summary>
		public static void Initialize (string apiKey, string secretKey) {
			App42Log.log("initialized");
		}

		public static com.shephertz.app42.paas.sdk.csharp.game.ScoreBoardService BuildScoreBoardService () {
			if (scoreBoardService == null) {
				scoreBoardService = new com.shephertz.app42.paas.sdk.csharp.game.ScoreBoardService();
			}
			return scoreBoardService;
		}
	}
}
