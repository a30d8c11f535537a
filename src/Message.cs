using UnityEngine;

/// <summary>
/// The centre HUD message. Display may be called every frame: only a new text is shown and logged.
/// </summary>
public class Message : MonoBehaviour {

	public UILabel label;
	public float life = 4f;

	private static Message instance;
	private static string current;

	private float timeLeft;

	void Awake () {
		instance = this;
		current = null;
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
				Clear();
			}
		}
	}

	public static void Display(string text) {
		if(text == current) {
			return;
		}
		current = text;
		Debug.Log("Message: " + text);
		if(instance != null) {
			instance.label.text = text;
			instance.timeLeft = instance.life;
		}
	}

	public static void Clear() {
		current = null;
		if(instance != null) {
			instance.label.text = string.Empty;
			instance.timeLeft = 0f;
		}
	}
}
