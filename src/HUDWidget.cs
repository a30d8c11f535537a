using UnityEngine;

/// <summary>
/// A HUD prefab shown by ShowHUDWidget; it removes itself after life seconds (0 = stays).
/// </summary>
public class HUDWidget : MonoBehaviour {

	public float life;

	private float age;

	void Start () {
		Debug.Log("HUD widget " + name);
	}

	void Update () {
		if(life > 0f) {
			age += Time.deltaTime;
			if(age >= life) {
				Destroy(gameObject);
			}
		}
	}
}
