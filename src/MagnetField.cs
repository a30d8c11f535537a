/*
 * Enables this trigger only while the magnet bonus is active. Pickups and cargo crates that enter
 * and allow magnetism are reparented under this object. Every child is then pulled toward the
 * target each frame.
 */
using UnityEngine;

public class MagnetField : MonoBehaviour {

	public Transform target;
	public float magnetPower = 15f;
	public PooledObject magnetEffect;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.collider.enabled = GameState.isBonusActive(Powerup.Type.Magnet);

		// Reparenting in OnTriggerEnter is what puts an object into this pull loop, at magnetPower
		// units per second.
		foreach (Transform child in transform)
		{
			child.position = Vector3.MoveTowards(child.position, target.position, magnetPower * Time.deltaTime);
		}
	}

	void OnTriggerEnter(Collider other)
	{
		Pickup pickup = other.GetComponent<Pickup>();
		if (pickup != null)
		{
			if (pickup.canMagnet)
			{
				pickup.transform.parent = transform;
				PooledObject effect = magnetEffect.GetFromPool();
				pickup.startMagneting(effect);
			}
		}

		CargoCrate crate = other.GetComponent<CargoCrate>();
		if (crate != null)
		{
			if (crate.canMagnet)
			{
				crate.transform.parent = transform;
				crate.startMagneting();
			}
		}
	}
}
