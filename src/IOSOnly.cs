/*
 * A MonoBehaviour whose Awake does nothing, so attaching it has no effect.
 */
using UnityEngine;

public class IOSOnly : MonoBehaviour {

	void Awake () {
	}
}
