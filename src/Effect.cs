using UnityEngine;

/// <summary>
/// A one-off effect that removes itself after life seconds.
/// </summary>
public class Effect : MonoBehaviour {

	public float life = 2f;

	private float age;

	// Update is called once per frame
	void Update () {
		age += Time.deltaTime;
		if(age >= life) {
			Destroy(gameObject);
		}
	}
}
