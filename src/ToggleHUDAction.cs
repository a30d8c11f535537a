/*
 * When triggered, sets the named HUD toggle to enabledToggle.
 */
using UnityEngine;

public class ToggleHUDAction : MonoBehaviour {

	public string toggleName;
	public bool enabledToggle;

	void Trigger() {
		ToggledHUDElement.setToggle(toggleName, enabledToggle);
	}
}
