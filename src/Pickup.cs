using UnityEngine;

/// <summary>
/// A coin or a powerup the ship collects by flying into it.
/// </summary>
public class Pickup : MonoBehaviour {

	public bool canMagnet = true;
	public AudioClip pickupSound;
	public int coins = 1;
	/// <summary>
	/// A powerup id, or empty for a plain coin.
	/// </summary>
	public string powerup = string.Empty;
	public float powerupLength = 10f;

	private PooledObject magnetEffect;

	void Restart() {
		releaseEffect();
	}

	/// <summary>
	/// The magnet field carries the pickup to the ship; the effect rides along until it is collected.
	/// </summary>
	public void startMagneting(PooledObject effect) {
		releaseEffect();
		magnetEffect = effect;
		effect.transform.parent = transform;
		effect.transform.localPosition = Vector3.zero;
	}

	void OnPickup() {
		if(coins > 0) {
			GameState.addCoins(coins);
		}
		if(powerup.Length > 0) {
			Powerup p = Powerup.get(powerup);
			if(p != null) {
				GameState.startPowerup(powerup, powerupLength);
				GameState.startBonus(p.type, powerupLength);
			} else {
				Debug.LogError("Unknown powerup " + powerup);
			}
		}

		releaseEffect();
		PooledObject pooled = GetComponent<PooledObject>();
		if(pooled != null) {
			pooled.Relinquish();
		} else {
			gameObject.SetActive(false);
		}
	}

	private void releaseEffect() {
		if(magnetEffect != null) {
			magnetEffect.Relinquish();
			magnetEffect = null;
		}
	}
}
