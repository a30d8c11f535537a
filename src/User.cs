/*
 * Keeps one shared User whose Player is read from user.json in saveFolder on the first getCurrent,
 * or created fresh when the file is absent, unreadable or holds null. Nothing is written until
 * persist or reset. clearCurrent drops the cached User, so the next getCurrent reads the file
 * again. The login flag lives only in memory and starts false for each new User.
 */
using System;
using System.IO;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// Owns the current Player and saves it as JSON in saveFolder. Logging in is local.
/// </summary>
public class User
{
	/// <summary>
	/// Taken from GAME_SAVE_FOLDER when it is set and non-empty, else a "save" folder under the
	/// working directory; changing it later moves every following load and save.
	/// </summary>
	public static string saveFolder = defaultSaveFolder();

	private static User current;
	private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, WriteIndented = true };

	private Player player;
	private bool loggedIn;

	private static string defaultSaveFolder()
	{
		string folder = Environment.GetEnvironmentVariable("GAME_SAVE_FOLDER");
		return string.IsNullOrEmpty(folder) ? Path.Combine(Directory.GetCurrentDirectory(), "save") : folder;
	}

	private static string savePath()
	{
		return Path.Combine(saveFolder, "user.json");
	}

	public static User getCurrent()
	{
		if (current == null) {
			current = new User();
			current.player = load();
		}
		return current;
	}

	public static void clearCurrent()
	{
		current = null;
	}

	private static Player load()
	{
		string path = savePath();
		if (File.Exists(path)) {
			try {
				Player p = JsonSerializer.Deserialize<Player>(File.ReadAllText(path), options);
				if (p != null) {
					return p;
				}
			}
			catch (Exception e) {
				Debug.LogWarning("Could not read " + path + ": " + e.Message);
			}
		}
		return Player.create();
	}

	public void persist()
	{
		Directory.CreateDirectory(saveFolder);
		File.WriteAllText(savePath(), JsonSerializer.Serialize(player, options));
	}

	public void logIn()
	{
		loggedIn = true;
	}

	public bool isLoggedIn()
	{
		return loggedIn;
	}

	public void reset()
	{
		player = Player.create();
		persist();
	}

	public Player getPlayer()
	{
		return player;
	}
}
