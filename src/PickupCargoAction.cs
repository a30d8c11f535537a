using UnityEngine;

public class PickupCargoAction : MonoBehaviour, ITriggerable {

	public Cargo cargo;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void Trigger () {
		// Looks the ship up by tag at trigger time.
		GameObject spaceship = GameObject.FindGameObjectWithTag("SpaceshipController");
		if(spaceship != null) {
			SpaceshipController controller = spaceship.GetComponent<SpaceshipController>();
			controller.doCargoPickup(cargo);
		}
	}
}
