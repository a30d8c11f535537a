// Stand-in for the iOS native plug-in: the entry object; Init only logs.
using UnityEngine;

public class IOSNative {
	private static IOSNative mInstance;

	public static IOSNative instance {
		get {
			if (mInstance == null) {
				mInstance = new IOSNative();
			}
			return mInstance;
		}
	}

	public void Init () {
		Debug.Log("IOSNative Init");
	}
}
