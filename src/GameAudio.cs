using UnityEngine;

/// <summary>
/// Plays one-shot effects (when sound is on); an instance plays its looping music on Start when music is on.
/// </summary>
public class GameAudio : MonoBehaviour {

	public AudioClip music;

	void Start () {
		if(music != null && GlobalState.musicEnabled) {
			AudioSource source = GetComponent<AudioSource>();
			if(source == null) {
				source = gameObject.AddComponent<AudioSource>();
			}
			source.clip = music;
			source.loop = true;
			source.Play();
		}
	}

	public static void playEffect(AudioClip clip) {
		if(clip != null && GlobalState.audioEnabled) {
			AudioSource.PlayClipAtPoint(clip, Vector3.zero);
		}
	}
}
