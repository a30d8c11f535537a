/*
 * Keeps the player ship's shields, health and cargo. While not disabled, each frame ticks
 * powerups, counts down the post-hit shield delay, recharges shields and eases carried cargo back
 * into place. Trigger contacts send pickups and crates to their OnPickup handlers and obstacles
 * through doDamage, which updates the shared GameState values and can disable the ship.
 */
using UnityEngine;

public class SpaceshipController : MonoBehaviour {

	public float cargoSpeed = 1;
	public float cargoRotationalSpeed = 90;
	public ParticleSystem explosion;
	public ParticleSystem damageEffect;
	public GameObject pickupPoint;
	public float tutorialRewind = 100;

	public AudioClip shieldHitSound;
	public AudioClip hullHitSound;
	public AudioClip shipDisabledSound;
	public AudioClip shipRestoredSound;
	public AudioClip shieldRestoredSound;

	public bool disabled = false;

	/// <summary>
	/// Seconds before standard shield recharge resumes after a hit.
	/// </summary>
	private float nextCharge;
	private Cargo cargo;

	// Use this for initialization
	void Start () {
		nextCharge = 0;
	}

	// Update is called once per frame
	void Update () {
		if(!disabled) {

			//Tick the powerups
			GameState.tickPowerups(Time.deltaTime);

			//Do shield delay
			if(nextCharge > 0) {
				nextCharge -= Time.deltaTime;
			}

			//Recharge the shield
			if(GameState.shieldCharge < GameState.maxShields) {

				//Shield recharge bonus means shields recharge fast and there is no delay
				if(GameState.isBonusActive(Powerup.Type.ShieldRecharge)) {
					// The bonus ignores nextCharge and recharges shieldRegenBonus times faster.
					GameState.shieldCharge += (GameState.shieldRegenBonus * GameState.shieldRechageRate*Time.deltaTime);

				} else {

					//No shield recharge bonus recdharge rate is standard
					if(nextCharge <= 0) {
						GameState.shieldCharge  += (GameState.shieldRechageRate*Time.deltaTime);
					}
				}
				// The clamp lets the charge equal maxShields exactly, so the restore sound plays
				// once, on the frame it tops out.
				GameState.shieldCharge = Mathf.Min(GameState.shieldCharge, GameState.maxShields);

				if(GameState.shieldCharge == GameState.maxShields) {
					GameAudio.playEffect(shieldRestoredSound);
				}
			}

			//Make cargo float back to normal position
			if(cargo) {
				cargo.transform.localPosition = Vector3.MoveTowards(cargo.transform.localPosition, Vector3.zero, cargoSpeed*Time.deltaTime);
				cargo.transform.localRotation = Quaternion.RotateTowards(cargo.transform.localRotation, Quaternion.identity, cargoRotationalSpeed*Time.deltaTime);
			}
		}
	}

	/// <summary>
	/// Places the pickup point on the current ship mesh's cargo marker.
	/// </summary>
	void setupCargo() {
		ShipMesh mesh = GameSceneController.find().player.shipMesh;
		pickupPoint.transform.position = mesh.cargoPickup.transform.position;
		pickupPoint.transform.rotation = mesh.cargoPickup.transform.rotation;
	}

	void FlightStart() {
		setupCargo();
	}

	void OnTriggerEnter(Collider other) {
		//Don't take damage if theres nodamage tag on object, such as sandbox gates
		if(other.GetComponent<Pickup>()) {
			other.BroadcastMessage("OnPickup");
			Pickup pickup = other.GetComponent<Pickup>();
			GameAudio.playEffect(pickup.pickupSound);
		} else if(other.GetComponent<CargoCrate>()) {
			other.BroadcastMessage("OnPickup");
		} else if(other.GetComponent<NoDamage>()) {
		} else {
			if(other.GetComponent<Obstacle>()) {
				Obstacle obs = other.GetComponent<Obstacle>();
				// doDamage returns 0 only in tutorial mode, so invulnerable hits still crash the
				// obstacle.
				float damage = doDamage(obs);
				if(damage > 0) { //Crash obstacle
					obs.BroadcastMessage("DoCrash", SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}

	/// <summary>
	/// Cargo already held is destroyed before the new one is attached; Update then floats it to the
	/// pickup point.
	/// </summary>
	public void doCargoPickup(Cargo c) {
		if(cargo) {
			Destroy(cargo.gameObject);
		}
		cargo = c;
		cargo.transform.parent = pickupPoint.transform;
	}

	public void removeCargo(Transform trans) {
		if(cargo) {
			cargo.transform.parent = trans;
		}
		cargo = null;
	}

	public float doDamage(Obstacle obs) {

		float directImpactDamage = 1;
		bool invulnerability = GameState.isBonusActive(Powerup.Type.Invulnerability);
		bool reallyDead = false;

		if(!invulnerability && obs.getDamage() > 0) {

			float damage = obs.getDamage();
			float absorbedDamage = 0;
			float hullDamage = damage;

			//Do shield absorb
			GameState.shieldCharge = Mathf.Floor(GameState.shieldCharge);
			if(GameState.shieldCharge > 0) {
				GameState.shieldCharge = 0;
				absorbedDamage = damage;
				hullDamage = 0;
			}

			//Cant go to zero health
			float minHealth = 1;
			// Health stops at 1 unless it is already at 1 or below: health 3 hit for 5 leaves 1,
			// and only the next hull hit can reach 0.
			if(GameState.health <= 1) {
				minHealth = 0;
			}

			//Tutoiral mode damage overrides
			if(TutorialModeAction.tutorialMode) {
				Debug.Log("Tutorial Rewind");

				hullDamage = 0; //Do no actual damage
				directImpactDamage = 0; // Dont trigger spinny
				// The zero return also keeps the obstacle from crashing.
				GameSceneController.find().player.pathFollower.rewind(tutorialRewind); //rewind
			}

			//Hull damage
			if(hullDamage > 0)
			{
				//Ok so do damage
				GameState.health -= hullDamage;
				GameState.health = Mathf.Max(GameState.health, minHealth);
				if(damageEffect) {
					damageEffect.Play();
				}
				reallyDead = GameState.health <= 0;
			}

			//Don't do damage sounds if dead
			if(reallyDead) {
			} else if(hullDamage > 0) {
				GameAudio.playEffect(hullHitSound);
			} else if(absorbedDamage > 0) {
				GameAudio.playEffect(shieldHitSound);
			}


			// While alive, each damaging hit restarts the shield delay and sends OnCollide to the
			// player; a hit that reached 0 health then disables the ship.
			if(GameState.alive) {
				nextCharge = GameState.shieldDelay;
				GameSceneController.find().player.BroadcastMessage("OnCollide");
			}
			if(GameState.alive && GameState.health <= 0) {
				GameSceneController.find().doDisable();
			}
		}

		return directImpactDamage;
	}

	void ShipDisabled() {
		disabled = true;
		GameState.tickPowerups(180);
		GameAudio.playEffect(shipDisabledSound);
	}

	public void ShipDestroyed() {
		// The explosion is a separate object, so deactivating the ship does not remove it.
		ParticleSystem expPS = Instantiate(explosion) as ParticleSystem;
		expPS.transform.position = transform.position;
		gameObject.SetActive(false);
	}

	public void ShipRestored() {
		disabled = false;
		GameAudio.playEffect(shipRestoredSound);
	}

}
