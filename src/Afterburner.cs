/*
 * Each frame, while the ship is not disabled and preflight is over, this picks normal or boosted
 * flight. Boost comes from the global boost flag or an active invulnerability powerup. It then
 * pushes the resulting speed to the player's path follower, swaps engine and afterburner effects,
 * and eases the camera field of view toward the matching value. ShipDisabled turns the engines off
 * and freezes all of this until ShipRestored. enableBoost only writes the shared GameState flags
 * that Update reads on the next frame.
 */
using UnityEngine;

public class Afterburner : MonoBehaviour {

	public Camera gameCamera;
	public float normalCameraField = 60f;
	public float boostCameraField = 75f;
	public float fieldSpeed = 60f;
	public float speedBoost = 8f;

	private float targetField;
	private bool disabled;

	public GameObject afterburnerEffects;
	public GameObject engineEffects;


	// Use this for initialization
	void Start () {
		targetField = normalCameraField;
		gameCamera.fieldOfView = normalCameraField;
	}
	
	// Update is called once per frame
	void Update () {

		if (!disabled && ! GameState.preflight)
		{
			ShipMesh mesh = GameSceneController.find().player.shipMesh;
			float newSpeed;
			bool boosting = GameState.boostEnabled || GameState.isPowerupActive("invulnerability");
			if (boosting)
			{
				newSpeed = GameState.speed + speedBoost;
				mesh.setEngineState(ShipMesh.EngineState.Boost);
				targetField = boostCameraField;
			}
			else
			{
				newSpeed = GameState.speed;
				mesh.setEngineState(ShipMesh.EngineState.Normal);
				targetField = normalCameraField;
			}
			GameSceneController.find().player.pathFollower.speed = newSpeed;
			engineEffects.SetActive(!boosting);
			afterburnerEffects.SetActive(boosting);
			
			// MoveTowards caps the change per frame. For example, fieldSpeed 60 over a 0.016 s
			// frame moves 0.96 degrees, so going from 60 to 75 takes about a quarter second.
			gameCamera.fieldOfView = Mathf.MoveTowards(gameCamera.fieldOfView, targetField, fieldSpeed * Time.deltaTime);
		}
	}

	void ShipDisabled()
	{
		disabled = true;
		
		ShipMesh mesh = GameSceneController.find().player.shipMesh;
		mesh.setEngineState(ShipMesh.EngineState.Off);

		engineEffects.SetActive(false);
		afterburnerEffects.SetActive(false);
	}

	void ShipRestored()
	{
		disabled = false;
	}

	public void enableBoost(bool enabled, float amount = 0f)
	{
		GameState.boostEnabled = enabled;
		if (enabled)
		{
			GameState.speedBoost = amount;
		}
		else
		{
			GameState.speedBoost = 0;
		}
	}
}
