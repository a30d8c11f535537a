using UnityEngine;

/// <summary>
/// A crate the ship takes on board while its hold has room.
/// </summary>
public class CargoCrate : MonoBehaviour {

	public bool canMagnet = true;

	public void startMagneting() {
		// The magnet field carries it to the ship.
	}

	void OnPickup() {
		// A full hold leaves the crate where it is.
		if(CargoHolder.take()) {
			PooledObject pooled = GetComponent<PooledObject>();
			if(pooled != null) {
				pooled.Relinquish();
			} else {
				gameObject.SetActive(false);
			}
		}
	}
}
