/*
 * When triggered and a roll passes chance, sends dialog_key from every active crew member or from
 * one picked at random.
 */
using UnityEngine;

public class CrewMessageAction : MonoBehaviour, ITriggerable {

	public string dialog_key;
	public bool wholeCrew;
	public float chance = 1;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void Trigger() {

		string[] crew = GameState.activeCrew;
		// An empty crew sends nothing, and chance 0 never passes because the roll is at least 0.
		if(crew.Length > 0 && Random.Range(0f, 1f) < chance)  {
			if(wholeCrew) {
				for(int i = 0 ; i < crew.Length ; i++) {
					Transmission.fromCrew(crew[i], dialog_key);
				}
			} else {
				Transmission.fromCrew(crew[Random.Range(0, crew.Length)], dialog_key);
			}
		}
	}
}
