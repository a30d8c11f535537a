using UnityEngine;

/// <summary>
/// Jitters the local position around where it stood when a shake started, then eases back.
/// </summary>
public class Shake : MonoBehaviour {

	public float amplitude = 0.5f;
	public float frequency = 8;

	private float shakeTime;

	private Vector3 targetOffset;
	private Vector3 currentOffset;
	private Vector3 startPosition;

	// Use this for initialization
	void Start () {
		startPosition = transform.localPosition;
		currentOffset = targetOffset = Vector3.zero;
	}

	// Update is called once per frame
	void Update () {
		if(shakeTime > 0 || currentOffset != targetOffset) {
			//Normal movement
			currentOffset = Vector3.MoveTowards(currentOffset, targetOffset, amplitude*frequency*Time.deltaTime);
			transform.localPosition = startPosition + currentOffset;

			//Timing
			if(shakeTime > 0) {
				shakeTime -= Time.deltaTime;
			}

			if(currentOffset == targetOffset) {
				if(shakeTime > 0) {
					// A new random target is only chosen once the current one is reached.
					buildNextTarget();
				} else {
					targetOffset = Vector3.zero;
				}
			}
		}
	}

	void buildNextTarget() {
		targetOffset = amplitude*Random.insideUnitSphere;
	}

	public void doShake(float time) {
		// Recapturing the base here picks up any movement made since the last shake, less its offset.
		startPosition = transform.localPosition - currentOffset;
		shakeTime = time;
	}
}
