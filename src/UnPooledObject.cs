using UnityEngine;

/* This class is a utility class for objects which need to call Restart
 * At Creation, but are NOT pooled (such as from the editor).
 */
public class UnPooledObject : MonoBehaviour {

	private bool initialized;

	void Start() {
		// Same one-time Restart guard, for objects that are never pooled.
		if(!this.initialized) {
			this.BroadcastMessage("Restart", SendMessageOptions.DontRequireReceiver );
		}
	}

	void Restart() {
		this.initialized = true;
	}
}
