using UnityEngine;

public class DeliverCargoAction : MonoBehaviour, ITriggerable {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Trigger() {
		// Delivers everything CargoHolder holds, not just the ship's current cargo.
		CargoHolder.deliverAll();
	}
}
