// Stand-in for the iOS native plug-in: a native alert, logged instead of shown.
using UnityEngine;

public class IOSMessage {
	public static IOSMessage Create (string title, string message) {
		Debug.Log("IOSMessage " + title + ": " + message);
		return new IOSMessage();
	}
}
