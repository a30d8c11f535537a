using UnityEngine;

/// <summary>
/// Marks a loaded menu scene by its name, and shows a dialog handed over before the load.
/// </summary>
public class Menu : MonoBehaviour {

	public string menuName;

	public static string loadedMenuName;
	public static GenericDialog onLoadDialog;

	void Start () {
		loadedMenuName = menuName;
		Debug.Log("Menu " + menuName);
		if(onLoadDialog != null) {
			GenericDialog dialog = Instantiate(onLoadDialog) as GenericDialog;
			onLoadDialog = null;
			GenericDialog.show(dialog);
		}
	}

	void OnDestroy () {
		if(loadedMenuName == menuName) {
			loadedMenuName = null;
		}
	}
}
