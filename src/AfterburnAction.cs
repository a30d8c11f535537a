/*
 * When triggered, passes the enabled flag and speed boost to the player's afterburner through the
 * scene controller.
 */
using UnityEngine;

public class AfterburnAction : MonoBehaviour, ITriggerable {

	public bool afterburnerEnabled = false;
	public float speedBoost = 8;
	
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void Trigger() {
		GameSceneController.find().player.afterburner.enableBoost(afterburnerEnabled, speedBoost);
	}
}
