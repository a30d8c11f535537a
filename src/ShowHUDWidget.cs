using UnityEngine;

public class ShowHUDWidget : MonoBehaviour, ITriggerable {

	public HUDWidget widget;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void Trigger() {
		// Creates a new widget on every trigger.
		Instantiate(widget);
	}
}
