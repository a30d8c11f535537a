using UnityEngine;

/// <summary>
/// Shows the backdrop named like the current zone.
/// </summary>
public class BackgroundController : MonoBehaviour {

	public GameObject[] backdrops = new GameObject[0];

	// Use this for initialization
	void Start () {
		replaceBackground(GameState.backdrop);
	}

	public void replaceBackground(string zone) {
		bool found = false;
		foreach(GameObject backdrop in backdrops) {
			found = found || backdrop.name == zone;
		}

		// An unknown zone keeps the current backdrop.
		if(found) {
			foreach(GameObject backdrop in backdrops) {
				backdrop.SetActive(backdrop.name == zone);
			}
		} else {
			Debug.LogWarning("No backdrop for zone " + zone);
		}
	}
}
