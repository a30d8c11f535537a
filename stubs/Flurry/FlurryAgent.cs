// Stand-in for the Flurry analytics SDK: records sessions, page views and events, one log line each.
using System.Collections.Generic;
using UnityEngine;

public class FlurryAgent {
	public FlurryAgent () {
	}

	public void onStartSession (string apiKey) {
		record("Flurry session start");
	}

	public void onEndSession () {
		record("Flurry session end");
	}

	public void onPageView () {
		record("Flurry page view");
	}

	public void logEvent (string eventId, Dictionary<string, string> parameters) {
		List<string> pairs = new List<string>();
		if (parameters != null) {
			foreach (KeyValuePair<string, string> p in parameters) {
				pairs.Add(p.Key + "=" + p.Value);
			}
		}
		record("Flurry event " + eventId + " {" + string.Join(", ", pairs) + "}");
	}

	private static void record (string line) {
		Debug.Log(line);
	}
}
