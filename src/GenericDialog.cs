using UnityEngine;

/// <summary>
/// Base of the modal dialogs; callers Instantiate the prefab and then show it.
/// </summary>
public class GenericDialog : MonoBehaviour {

	public static void show(GenericDialog dialog) {
		dialog.gameObject.SetActive(true);
		Debug.Log("Dialog " + dialog.name);
	}

	public void close() {
		Destroy(gameObject);
	}
}
