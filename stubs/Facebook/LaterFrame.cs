// Stand-in for the SDK plug-ins' native side: a hidden runner that answers their calls on a later frame.
using System;
using System.Collections.Generic;
using UnityEngine;

internal class LaterFrame : MonoBehaviour {
	private static LaterFrame runner;
	private static List<KeyValuePair<int, Action>> queued = new List<KeyValuePair<int, Action>>();

	/// <summary>Runs action on the next frame: queued during frame N (or before it) it runs in frame N+1 (or N).</summary>
	public static void run (Action action) {
		if (runner == null) {
			GameObject go = new GameObject("SDKCallbacks");
			DontDestroyOnLoad(go);
			runner = go.AddComponent<LaterFrame>();
		}
		// Time.frameCount counts finished frames: between frames it already names the coming one.
		int frame = Engine.inFrame ? Time.frameCount : Time.frameCount - 1;
		queued.Add(new KeyValuePair<int, Action>(frame, action));
	}

	/// <summary>Runs action frames frames later, as a server's answer would come.</summary>
	public static void after (int frames, Action action) {
		run(delegate {
			if (frames <= 1) {
				action();
			} else {
				after(frames - 1, action);
			}
		});
	}

	void Update () {
		while (queued.Count > 0 && queued[0].Key < Time.frameCount) {
			Action action = queued[0].Value;
			queued.RemoveAt(0);
			action();
		}
	}

	void OnDestroy () {
		// Engine.Reset destroys the runner: pending answers belong to the old world.
		if (runner == this || runner == null) {
			queued.Clear();
			runner = null;
		}
	}
}
