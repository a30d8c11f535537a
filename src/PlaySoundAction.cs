using UnityEngine;

public class PlaySoundAction : MonoBehaviour, ITriggerable {

	public AudioClip soundClip;
	
	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}

	public void Trigger() {
		// Plays nothing when audio is turned off.
		if(GlobalState.audioEnabled) {
			GameAudio.playEffect(soundClip);
		}
	}
}
