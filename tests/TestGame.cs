using System;
using System.Collections;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// Boots the game as the example does, in a fresh engine and a temporary save folder, and records what it logs.
public static class TestGame
{
	static bool registered;
	static StringWriter output;

	public static void boot(bool freshSave = true)
	{
		Engine.Reset();
		Engine.rethrowExceptions = true;
		if (!registered) {
			Scenes.register();
			registered = true;
		}
		// The SDK sessions and the social registry outlive a boot, as they outlive a scene: each test starts signed out.
		FB.Logout();
		BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Static;
		typeof(GameCenterClient).GetField("sessionConnected", flags).SetValue(null, false);
		typeof(GameCenterClient).GetField("connecting", flags).SetValue(null, false);
		((IDictionary)typeof(SocialUser).GetField("users", flags).GetValue(null)).Clear();
		GlobalState.track = null;
		GlobalState.storeManager = null;
		GlobalState.fb = null;
		GlobalState.leaderboardManager = null;
		ObjectPool.reset();
		TouchControls.forceLane = false;
		if (freshSave) {
			User.saveFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
		}
		User.clearCurrent();
		output = new StringWriter();
		Console.SetOut(output);
		Application.LoadLevel("Splash");
		Engine.Frames(360);
	}

	/// Runs example commands, one a line.
	public static void run(params string[] lines)
	{
		foreach (string line in lines) {
			Program.run(line);
		}
	}

	/// What the game has logged since the last call.
	public static string log()
	{
		string text = output.ToString();
		output.GetStringBuilder().Clear();
		return text;
	}
}
