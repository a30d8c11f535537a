/*
 * Dialog naming the ship whose fleet bonus unlocked; clicking closes it.
 */
using UnityEngine;

public class FleetBonusUnlockedDialog : GenericDialog {

	public UILabel shipName;

	public void setShip(Spaceship s) {
		shipName.text = s.name;
	}

	void OnClick () {
		close();
	}
}
