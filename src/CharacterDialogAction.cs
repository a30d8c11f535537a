using UnityEngine;

public class CharacterDialogAction : MonoBehaviour, ITriggerable {

	public string character;
	public string dialog;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void Trigger() {
		// Passes the character and dialog strings straight through.
		Transmission.characterDialog(character, dialog);
	}
}
