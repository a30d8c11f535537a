/*
 * Sends PassShip to any collider that enters this trigger, and to that collider's children.
 */
using UnityEngine;

public class ScreenCollider : MonoBehaviour
{
	void OnTriggerEnter(Collider other)
	{
		other.BroadcastMessage("PassShip", SendMessageOptions.DontRequireReceiver);
	}
}
