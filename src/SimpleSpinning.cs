/*
 * Turns the object about its local Y axis at yRotationSpeed degrees per second.
 */
using UnityEngine;

public class SimpleSpinning : MonoBehaviour {

	public float yRotationSpeed;

	void Update () {
		transform.localRotation = transform.localRotation * Quaternion.Euler(0, yRotationSpeed * Time.deltaTime, 0);
	}
}
