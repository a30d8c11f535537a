/*
 * Shows one speaker-and-text line on the HUD label of the most recently awoken instance and blanks
 * it when its time runs out. The static entry points build localization keys, try fallbacks where
 * a key is missing, and all end in show, which always logs the line and only updates the label
 * when an instance is live.
 */
using UnityEngine;

/// <summary>
/// The HUD comms line. Texts come from Loc: "dialog_&lt;character&gt;_&lt;key&gt;" (speaker "speaker_&lt;character&gt;"),
/// "crew_&lt;key&gt;" (speaker: the crew member's name) and "mission_&lt;id&gt;_&lt;which&gt;", falling back to
/// "mission_&lt;story&gt;_&lt;which&gt;", then "mission_&lt;which&gt;" (speaker "speaker_mission").
/// </summary>
public class Transmission : MonoBehaviour {

	public UILabel label;

	/// <summary>
	/// Only this object's own OnDestroy clears it, so destroying an older instance never unsets a
	/// newer one.
	/// </summary>
	private static Transmission instance;

	/// <summary>
	/// Counts down only while positive, so a line shown with duration 0 is never cleared.
	/// </summary>
	private float timeLeft;

	void Awake () {
		instance = this;
	}

	void OnDestroy () {
		if(instance == this) {
			instance = null;
		}
	}

	void Update () {
		if(timeLeft > 0f) {
			timeLeft -= Time.deltaTime;
			if(timeLeft <= 0f) {
				label.text = string.Empty;
			}
		}
	}

	public static void characterDialog(string character, string dialogKey, float duration = 5f) {
		show(speaker("speaker_" + character, character), Loc.t("dialog_" + character + "_" + dialogKey), duration);
	}

	public static void fromCrew(string crewId, string dialogKey) {
		CrewMember member = CrewMember.get(crewId);
		show(member != null ? member.name : crewId, Loc.t("crew_" + dialogKey), 5f);
	}

	public static void missionDialog(string missionId, string story, Dialog.MissionDialog which) {
		string text = null;
		if(missionId != null) {
			text = lookup("mission_" + missionId + "_" + which);
		}
		if(text == null && story != null) {
			text = lookup("mission_" + story + "_" + which);
		}
		if(text == null) {
			// This last key is used unchecked, whatever Loc.t returns for it.
			text = Loc.t("mission_" + which);
		}
		show(Loc.t("speaker_mission"), text, 5f);
	}

	private static string lookup(string key) {
		string text = Loc.t(key);
		// A result equal to the key counts as missing and becomes null, which lets missionDialog
		// and speaker move on to their fallback.
		return text == key ? null : text;
	}

	private static string speaker(string key, string fallback) {
		string who = lookup(key);
		return who == null ? fallback : who;
	}

	private static void show(string who, string text, float duration) {
		Debug.Log("Transmission " + who + ": " + text);
		if(instance != null) {
			instance.label.text = who + ": " + text;
			instance.timeLeft = duration;
		}
	}
}
