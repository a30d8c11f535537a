using UnityEngine;

/// <summary>
/// HUD warning line; a warning is shown (and logged) at most once per cooldown seconds of real time.
/// </summary>
public class WarningText : MonoBehaviour {

	public UILabel label;

	public static float cooldown = 2f;

	private static WarningText instance;
	private static float lastShown = float.NegativeInfinity;

	void Awake () {
		instance = this;
		lastShown = float.NegativeInfinity;
	}

	void OnDestroy () {
		if(instance == this) {
			instance = null;
		}
	}

	void Update () {
		if(!string.IsNullOrEmpty(label.text) && Time.realtimeSinceStartup - lastShown >= cooldown) {
			label.text = string.Empty;
		}
	}

	public static void showMessage(string text) {
		float now = Time.realtimeSinceStartup;
		if(now >= lastShown && now - lastShown < cooldown) {
			return;
		}
		lastShown = now;
		Debug.Log("Warning: " + text);
		if(instance != null) {
			instance.label.text = text;
		}
	}
}
