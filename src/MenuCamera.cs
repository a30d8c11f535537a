using UnityEngine;

/// <summary>
/// The menu's view; startFlight turns it off so the flight camera takes over.
/// </summary>
public class MenuCamera : MonoBehaviour {

	public GameObject menuView;

	private static MenuCamera instance;

	void Awake () {
		instance = this;
	}

	void OnDestroy () {
		if(instance == this) {
			instance = null;
		}
	}

	public static void startFlight() {
		Debug.Log("Flight camera");
		if(instance != null) {
			GameObject view = instance.menuView != null ? instance.menuView : instance.gameObject;
			view.SetActive(false);
		}
	}
}
