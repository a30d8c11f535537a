/*
 * Clicking hands this button, with its panel, to the PanelSwitcher.
 */
using UnityEngine;

public class PanelSwitchButton : MonoBehaviour {

	public PanelSwitcher switcher;
	public GameObject panel;

	void OnClick () {
		switcher.switchPanel(this);
	}
}
