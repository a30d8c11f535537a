using UnityEngine;

public class HyperspaceAction : MonoBehaviour, ITriggerable {

	public enum Action {enterHyperspace, exitHyperspace};
	public Action action;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void Trigger() {
		// Sets the flag outright, so repeated triggers keep the same state.
		HyperspaceTunnel.inHyperspace = action == Action.enterHyperspace;
	}
}
