using UnityEngine;

/// <summary>
/// Starts the run in the first sector and clears the per-flight switches left from an earlier flight.
/// </summary>
public class SectorController : MonoBehaviour {

	void FlightStart() {
		GameState.sector = 0;
		TutorialModeAction.tutorialMode = false;
		HyperspaceTunnel.inHyperspace = false;
		CargoHolder.reset();
	}
}
