// Stand-in for the iOS native plug-in: a native alert, logged instead of shown.
using UnityEngine;

public class IOSMessage {
	public string title;
	public string message;

	public static IOSMessage Create (string title, string message) {
		IOSMessage m = new IOSMessage();
		m.title = title;
		m.message = message;
		Debug.Log("IOSMessage " + title + ": " + message);
		return m;
	}
}
