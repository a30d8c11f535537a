using UnityEngine;

public class MessageAction : MonoBehaviour, ITriggerable {

	public string message;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void Trigger() {
		// message is a localisation key.
		Message.Display(Loc.t(message));
	}
}
