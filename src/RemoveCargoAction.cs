using UnityEngine;

public class RemoveCargoAction : MonoBehaviour, ITriggerable {

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void Trigger () {
		GameObject spaceship = GameObject.FindGameObjectWithTag("SpaceshipController");
		if(spaceship != null) {
			SpaceshipController controller = spaceship.GetComponent<SpaceshipController>();
			// The cargo is handed over to this action's transform.
			controller.removeCargo(transform);
		}
	}
}
