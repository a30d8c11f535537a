using UnityEngine;

public class TimedResetAction : MonoBehaviour {

	float timeLeft;
	bool timerRunning;
	public float resetTime = 1.0f;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		if(timerRunning) {
			timeLeft -= Time.deltaTime;
			if(timeLeft < 0.0f) {
				timerRunning = false;
				// Re-arms ActionTriggers on this object and its children after resetTime.
				BroadcastMessage("Restart", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	void Trigger(){
		timeLeft = resetTime;
		timerRunning = true;
	}
}
