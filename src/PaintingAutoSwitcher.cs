using UnityEngine;

public class PaintingAutoSwitcher : MonoBehaviour {

	public PanelSwitcher switcher;
	public PanelSwitchButton paintButton;
	
	/// <summary>
	/// Static so a store purchase in another scene can request the paint panel.
	/// </summary>
	public static bool autoSwitch = false;
	
	void Update () {
		if(autoSwitch){
			// only try to do this once
			autoSwitch = false;
			switcher.switchPanel(paintButton);
		}
	}
}
