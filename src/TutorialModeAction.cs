using UnityEngine;

/// <summary>
/// Switches tutorial mode, in which a hit rewinds the ship instead of damaging it.
/// </summary>
public class TutorialModeAction : MonoBehaviour, ITriggerable {

	public static bool tutorialMode;

	public bool enableTutorialMode = true;

	public void Trigger() {
		tutorialMode = enableTutorialMode;
	}
}
