/*
 * Moves forward along its own axis at speed. It broadcasts Relinquish to itself and its children
 * once its total travel exceeds range, or when it enters an Obstacle-tagged collider. On a hit it
 * also spawns the hit effect and sends DoDamage with its damage to the obstacle.
 */
using UnityEngine;

public class Projectile : MonoBehaviour
{
	public float speed;
	public float range;
	public float damage = 1f;
	public Effect hitEffect;

	private float distanceTraveled;

	// Use this for initialization
	void Start ()
	{
	
	}

	void Restart()
	{
		// Zeroing the travel count gives a reused projectile its full range again.
		distanceTraveled = 0;
	}

	// Update is called once per frame
	void Update ()
	{
		float distance = speed * Time.deltaTime;
		distanceTraveled += distance;

		transform.Translate(Vector3.forward * distance, Space.Self);

		if (distanceTraveled > range)
		{
			BroadcastMessage("Relinquish");
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Obstacle")
		{
			DoHit();
			other.BroadcastMessage("DoDamage", damage, SendMessageOptions.DontRequireReceiver);
		}
	}

	private void DoHit()
	{
		if (hitEffect)
		{
			Effect effect = Instantiate(hitEffect) as Effect;
			effect.transform.position = transform.position;
		}

		BroadcastMessage("Relinquish", SendMessageOptions.DontRequireReceiver);
	}
}
