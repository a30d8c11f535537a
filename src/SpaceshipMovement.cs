/*
 * Animates the ship's local bobbing and rotation. While not disabled, it composes the start
 * rotation with a collision spin, an optional barrel roll and a sway tilt; preflight keeps only
 * the vertical bob.
 */
using UnityEngine;

public class SpaceshipMovement : MonoBehaviour {

	public float horizontalFloat = 0.5f;
	public float verticalFloat = 0.25f;
	public float tilt = 20;
	public float spinTime = 1;
	public float rollTime = 0.5f;

	private float spinLeft;
	private float rollLeft;
	private float theta;
	private Quaternion startQ;

	public bool disabled = false;

	// Use this for initialization
	void Start () {
		startQ = transform.localRotation;
	}

	// Update is called once per frame
	void Update () {
		if(!disabled) {
			theta += Time.deltaTime;
			float horizontal = GameState.preflight ? 0 : Mathf.Sin(theta)*horizontalFloat;
			float vertical = Mathf.Cos(2.0f*theta)*verticalFloat;
			transform.localPosition = new Vector3(horizontal, vertical, 0);

			if(!GameState.preflight) {
				//Manage spin
				Quaternion spinQ;
				if(spinLeft > 0) {
					// spinAngle runs from 0 to 360 as spinLeft falls from spinTime; with spinTime
					// 1 and 0.25 left it is 270.
					float spinAngle = 360*(1-spinLeft/spinTime);
					spinQ = Quaternion.Euler(spinAngle, 0, spinAngle);
					spinLeft -= Time.deltaTime;
				} else {
					spinQ = Quaternion.identity;
				}

				//Manage Barrel roll
				Quaternion rollQ;
				if(rollLeft != 0) {
					// A negative rollLeft rolls the other way: with rollTime 0.5, -0.5 gives 720
					// and falls to 360, while 0.5 gives 0 and rises to 360.
					float rollAngle = 360*(1-rollLeft/rollTime);
					rollQ = Quaternion.Euler(rollAngle, 0, 0);
					// MoveTowards lands exactly on 0, which doABarrelRoll needs before it allows
					// the next roll.
					rollLeft = Mathf.MoveTowards(rollLeft, 0, Time.deltaTime);
				} else {
					rollQ = Quaternion.identity;
				}

				//Manage tilt
				Quaternion tiltQ = Quaternion.Euler(0,0,tilt*-Mathf.Sin(theta));

				transform.localRotation = startQ * spinQ * rollQ * tiltQ;
			}
		}
	}

	void OnCollide() {
		if(spinLeft <= 0) {
			spinLeft = spinTime;
		}
	}

	void ShipDisabled() {
		disabled = true;
		spinLeft = 0;
		SendMessage("Play", SendMessageOptions.DontRequireReceiver);
	}

	void ShipRestored() {
		disabled = false;
	}

	public void doABarrelRoll() {
		if(rollLeft == 0) {
			Debug.Log("barrel roll");
			rollLeft = Random.Range(0, 1.0f) > 0.5 ? -rollTime : rollTime;
		}
	}
}
