/*
 * Fires the player's projectiles using energy. A held trigger fires every frame once warmupTime
 * passes, limited by a cooldown, while a single shot skips the warmup. After the cooldown ends,
 * energy regenerates at a rate that keeps growing until the next shot resets it. Projectiles come
 * from pools, picked by the current damage level or by the extra-damage bonus.
 */
using UnityEngine;

public class Weapon : MonoBehaviour {

	public GameObject firingTarget;
	public Projectile[] projectiles;
	public float[] projectileLevels;

	public AudioClip fireSound;
	public AudioClip superFireSound;

	public float warmupTime = 0.3f;
	public float energyCost = 1.0f;
	public float energyRechargeRate = 2.0f;
	public float rechargeDelta = 1.1f;
	public Projectile projectile;
	public Projectile superProjectile;
	public float maxFiringAngle = 30;

	public static bool shootingEnabled = true;

	private float rechargeRate;
	private float cd; //cd is short for cooldown. CD! CD! CD!
	private float warmup;
	private PooledObject superProjectilePool;
	private bool disabled = false;
	private bool reacharging;
	private bool triggerHeld;

	void Start () {
		rechargeRate = energyRechargeRate;
		cd = 0;
		superProjectilePool = superProjectile.GetComponent<PooledObject>();
	}

	// Update is called once per frame
	void Update () {
		if(cd > 0) {
			cd -= Time.deltaTime;
		}

		//Do trigger warmup
		if(warmup > 0 && triggerHeld) {
			warmup -= Time.deltaTime;
		}

		//Do the shot
		if(warmup <= 0 && triggerHeld) {
			Fire ();
		}

		//Recharge
		reacharging = cd <= 0;
		if(reacharging) {
			GameState.regenEnergy(rechargeRate*GameState.weaponRechargeRate*Time.deltaTime);
			// With base 2 and rechargeDelta 1.1, the rate reaches 4.2 after two seconds of
			// recharging.
			rechargeRate += rechargeDelta*Time.deltaTime;
		}

		//Stuff for bonuses
		if(GameState.isBonusActive(Powerup.Type.EnergyRecharge)) {
			// The energy bonus refills by maxEnergy every frame.
			GameState.regenEnergy(GameState.maxEnergy);
		}
	}

	void Fire() {
		if(canShoot()) {
			GameState.spendEnergy(energyCost);
			doShot();
			cd = GameState.weaponCooldown;
			reacharging = false;

			//Show warnings
			if(GameState.energy < 2*energyCost) {
				WarningText.showMessage(Loc.t("hud_low_energy"));
			}
		}
	}

	public void singleShot() {
		Fire ();
	}

	public void holdTrigger() {
		// Repeated holds do not restart the warmup; only releaseTrigger does.
		if(!triggerHeld) {
			warmup = warmupTime;
			triggerHeld = true;
		}
	}

	public void releaseTrigger() {
		warmup = warmupTime;
		triggerHeld = false;
	}

	void doShot() {
		//Fire A projectile depending on damage
		Projectile shot;
		if(GameState.isBonusActive(Powerup.Type.ExtraDamage)) {
			shot = superProjectilePool.GetFromPool().GetComponent<Projectile>();
			shot.damage = GameState.damage*GameState.bonusDamageAmout;
			GameAudio.playEffect(superFireSound);
		} else {
			PooledObject projectilePool = getProjectile(GameState.damage).GetComponent<PooledObject>();
			shot = projectilePool.GetFromPool().GetComponent<Projectile>();
			shot.damage = GameState.damage;
			GameAudio.playEffect(fireSound);
		}

		//Do projectile aiming
		shot.transform.position = transform.position;
		Quaternion oldRotation = transform.rotation;
		Quaternion wantedRotation = Quaternion.LookRotation(firingTarget.transform.position - transform.position);
		// The shot turns toward firingTarget by at most maxFiringAngle degrees, so a target 50
		// degrees off gets 30.
		shot.transform.rotation = Quaternion.RotateTowards(oldRotation, wantedRotation, maxFiringAngle);

		//Stop recharging
		rechargeRate = energyRechargeRate;
	}

	/// <summary>
	/// Returns the first projectile whose level exceeds damage, or else the last one; levels 2, 5
	/// and 10 with damage 3 pick the second. projectileLevels needs an entry for each projectile,
	/// and an empty array returns null.
	/// </summary>
	Projectile getProjectile(float damage) {
		Projectile projectile = null;
		for(int i = 0 ; i < projectiles.Length; i++) {
			projectile = projectiles[i];
			if(projectileLevels[i] > damage) {
				break;
			}
		}
		return projectile;
	}

	//Helpers
	bool canShoot() {
		return shootingEnabled && !disabled && cd <= 0 && energyCost <= GameState.energy;
	}

	//Events
	void ShipDisabled() {
		disabled = true;
	}

	void ShipRestored() {
		disabled = false;
	}

}
