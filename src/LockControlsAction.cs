/*
 * When triggered, copies its settings into the static swipe, forced-lane and shooting switches
 * that TouchControls and Weapon read on every swipe and shot.
 */
using UnityEngine;

public class LockControlsAction : MonoBehaviour, ITriggerable {

	public bool forceLane = false;
	public int forcedLane = 0;
	public bool enableShooting = true;
	public bool enableSwiping = true;

	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void Trigger() {
		TouchControls.swipeEnabled = enableSwiping;
		TouchControls.forceLane = forceLane;
		TouchControls.forcedLane = forcedLane;
		Weapon.shootingEnabled = enableShooting;
	}
}
