using UnityEngine;

/// <summary>
/// Shows the panel of the chosen button and hides the other panels (those listed and those of the other buttons);
/// the panel shown is told the carousel's centred ship, which it missed while hidden.
/// </summary>
public class PanelSwitcher : MonoBehaviour {

	public GameObject[] panels;
	public PanelSwitchButton[] buttons;
	public ShipCarousel carousel;

	public void switchPanel(PanelSwitchButton button) {
		foreach(GameObject panel in panels) {
			if(panel != null && panel != button.panel) {
				panel.SetActive(false);
			}
		}
		foreach(PanelSwitchButton b in buttons) {
			if(b != null && b.panel != null && b.panel != button.panel) {
				b.panel.SetActive(false);
			}
		}
		if(button.panel != null) {
			button.panel.SetActive(true);
			Debug.Log("Panel " + button.panel.name);
			if(carousel != null && carousel.selectedPanel.centeredObject != null) {
				button.panel.BroadcastMessage("ChangeShip", carousel.selectedPanel.centeredObject.GetComponent<ShipEntry>().getShipId(), SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
