using UnityEngine;

/// <summary>
/// Something in the ship's way. Shot to pieces it scores and counts for jobs; rammed it just breaks.
/// </summary>
public class Obstacle : MonoBehaviour {

	public float health = 1f;
	public float damage = 1f;
	public int score = 10;
	public CounterJob.Type counter = CounterJob.Type.destroy_asteroids;

	private float startHealth = -1f;
	private bool broken;

	void Restart() {
		if(startHealth >= 0) {
			health = startHealth;
		}
		broken = false;
	}

	public float getDamage() {
		return damage;
	}

	void DoDamage(float amount) {
		if(!broken) {
			if(startHealth < 0) {
				startHealth = health;
			}
			health -= amount;
			if(health <= 0) {
				GameState.addScore(score);
				GameState.addToCounter(counter);
				breakApart();
			}
		}
	}

	void DoCrash() {
		if(!broken) {
			if(startHealth < 0) {
				startHealth = health;
			}
			breakApart();
		}
	}

	private void breakApart() {
		broken = true;
		PooledObject pooled = GetComponent<PooledObject>();
		if(pooled != null) {
			pooled.Relinquish();
		} else {
			gameObject.SetActive(false);
		}
	}
}
