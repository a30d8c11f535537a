using UnityEngine;

/// <summary>
/// Fires its target once when the ship enters, until Restart arms it again.
/// </summary>
public class ActionTrigger : MonoBehaviour {
	public GameObject triggerable;
	private bool triggerActive = true;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}

	void Restart() {
		triggerActive = true;
	}

	void OnTriggerEnter(Collider other) {
		if(triggerActive && other.tag == "SpaceshipController") {
			triggerActive = false;
			if(triggerable == null) {
				// With no target set, the trigger's own object receives the messages.
				triggerable = gameObject;
			}
			triggerable.BroadcastMessage("Play", SendMessageOptions.DontRequireReceiver);//Should move over to trigger - do not use any more
			triggerable.BroadcastMessage("Trigger", SendMessageOptions.DontRequireReceiver);
			if(triggerable.GetComponent<ParticleSystem>()) {
				triggerable.GetComponent<ParticleSystem>().Play();
			}
		}
	}
}
