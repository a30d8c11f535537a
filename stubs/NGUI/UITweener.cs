// Stand-in for NGUI: a tween whose factor runs from 0 to 1 over duration once played.
using UnityEngine;

public class UITweener : MonoBehaviour {
	public float duration = 1f;
	public float tweenFactor = 0f;

	public void Reset () {
		tweenFactor = 0f;
	}

	public void PlayForward () {
		enabled = true;
	}

	void Update () {
		tweenFactor = duration > 0 ? Mathf.Min(1f, tweenFactor + Time.deltaTime / duration) : 1f;
		if (tweenFactor >= 1f) {
			enabled = false;
		}
	}
}
