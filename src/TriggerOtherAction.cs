using UnityEngine;

public class TriggerOtherAction : MonoBehaviour, ITriggerable {

	public GameObject target;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void Trigger() {
		//Send messages, should be triggered by children
		target.BroadcastMessage("Play", SendMessageOptions.DontRequireReceiver);//should be Triggers or Plays - do not use this any more
		target.BroadcastMessage("Trigger", SendMessageOptions.DontRequireReceiver);
	}

}
