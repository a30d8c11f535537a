using UnityEngine;

/// <summary>
/// Restarts the tween every frequency seconds.
/// </summary>
public class UITweenRepeater : MonoBehaviour {
	
	public float frequency = 1;
	public UITweener tween;
	
	private float time = 0;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		time += Time.deltaTime;
		if(time > frequency){
			// Subtracting keeps leftover time, so the interval does not drift.
			time -= frequency;
			tween.Reset();
			tween.PlayForward();
		}
	}
}
