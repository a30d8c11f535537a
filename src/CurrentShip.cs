/*
 * Keeps one instantiated model of the player's selected ship as a child of this object, built on
 * Awake and rechecked on the ChangeShip message. loadShip swaps the model only when the saved
 * selection differs from the loaded id. It repaints each color only when the player's color
 * differs from the cached one.
 */
using UnityEngine;

public class CurrentShip : MonoBehaviour
{
	private GameObject shipModel;
	private string shipId;
	private string primaryColor, secondaryColor;

	private void Awake() {

		loadShip();

	}

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	void ChangeShip(string shipId)
	{
		loadShip();
	}

	void loadShip()
	{
		Player p = Player.getCurrent();
		string shipID = p.getSelectedShip();
		Spaceship ship = Spaceship.get(shipID);

		if (shipID != shipId) {
			if (shipModel != null)
			{
				Destroy(shipModel);
			}

			shipId = shipID;
			shipModel = Instantiate(Resources.Load("Ships/" + ship.prefab)) as GameObject;

			// Reparenting keeps world rotation and changes local rotation, so the prefab's own
			// local rotation is saved here and put back afterwards.
			Quaternion originalRot = shipModel.transform.localRotation;

			shipModel.transform.parent = transform;
			shipModel.transform.localPosition = Vector3.zero;

			shipModel.transform.localRotation = originalRot;

			// Clearing the cached colors forces both paints below on a freshly loaded model, even
			// when the new ship's colors match the old ones.
			primaryColor = null;
			secondaryColor = null;
		}

		if (ship.getPrimaryColor(p) != primaryColor)
		{
			primaryColor = ship.getPrimaryColor(p);

			ShipPainter.paintPrimary(p, ship, shipModel);
		}

		if (ship.getSecondaryColor(p) != secondaryColor)
		{
			secondaryColor = ship.getSecondaryColor(p);

			ShipPainter.paintSecondary(p, ship, shipModel);
		}
	}
}
