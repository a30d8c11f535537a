/*
 * Each frame activates the objects whose speed threshold GameState.speed has reached, outside
 * preflight, and turns off the previous slot whenever the next one qualifies.
 */
using UnityEngine;

public class SpeedToggle : MonoBehaviour {

	public GameObject[] objects;
	public float[] speeds;

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
		int size = Mathf.Min(objects.Length, speeds.Length);
		GameObject last = null;
		for(int i = 0 ; i < size; i++) {
			bool go = !GameState.preflight && speeds[i] <= GameState.speed;
			if(go && last != null) {
				last.SetActive(false);
			}
			objects[i].SetActive(go);
			last = objects[i];
		}
	}

	void FlightStart() {

	}
}
