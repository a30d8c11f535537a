using UnityEngine;

/**
 * Callback to mark that the player has done the tutorial
 */
public class TutorialCompleteAction : MonoBehaviour, ITriggerable {

	//Constructor
	public TutorialCompleteAction() {

	}

	public void Trigger() {
		GameState.tutorialComplete = true;
		// Reports which tutorial was finished.
		Track.instance.tutorialComplete(GameState.tutorial);
	}
}
