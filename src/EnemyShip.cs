/*
 * An enemy that loses health to damage and, when its health runs out, adds its score and counts
 * toward destroy_ships; finishEscape instead flies it along a spline to its end. Either way it
 * leaves by returning to its pool or deactivating itself. The static activeEnemy points to the
 * live enemy and is cleared when it dies, escapes or is destroyed.
 */
using UnityEngine;

/// <summary>
/// An enemy to shoot down before it gets away along its escape path.
/// </summary>
public class EnemyShip : MonoBehaviour {

	public static EnemyShip activeEnemy;

	public float health = 10f;
	public int score = 100;
	public float escapeSpeed = 30f;

	/// <summary>
	/// -1 means not yet recorded; the first damage records the starting health so Restart can
	/// restore it.
	/// </summary>
	private float startHealth = -1f;
	private Spline escapePath;
	private float escapeDistance;
	private bool gone;

	// Use this for initialization
	void Start () {
		activeEnemy = this;
	}

	void Restart() {
		if(startHealth >= 0) {
			health = startHealth;
		}
		escapePath = null;
		gone = false;
		activeEnemy = this;
	}

	// Update is called once per frame
	void Update () {
		if(escapePath != null) {
			escapeDistance += escapeSpeed * Time.deltaTime;
			float length = escapePath.ConvertNormalizedParameterToDistance(1f);
			// Clamping to the length holds t at the end; at speed 30 and a 0.02 s frame the ship
			// advances 0.6 units.
			float t = escapePath.ConvertDistanceToNormalizedParameter(Mathf.Min(escapeDistance, length));
			transform.position = escapePath.GetPositionOnSpline(t);
			transform.rotation = escapePath.GetOrientationOnSpline(t);
			if(escapeDistance >= length) {
				escapePath = null;
				leave();
			}
		}
	}

	void OnDestroy() {
		if(activeEnemy == this) {
			activeEnemy = null;
		}
	}

	void DoDamage(float amount) {
		// Once gone, further damage is ignored, so a kill scores only once.
		if(!gone) {
			if(startHealth < 0) {
				startHealth = health;
			}
			health -= amount;
			if(health <= 0) {
				Debug.Log("Enemy ship destroyed");
				gone = true;
				if(activeEnemy == this) {
					activeEnemy = null;
				}
				GameState.addScore(score);
				GameState.addToCounter(CounterJob.Type.destroy_ships);
				leave();
			}
		}
	}

	public void finishEscape(Spline path) {
		Debug.Log("Enemy ship escaping");
		gone = true;
		if(activeEnemy == this) {
			activeEnemy = null;
		}
		transform.parent = null;
		escapePath = path;
		escapeDistance = 0;
	}

	private void leave() {
		PooledObject pooled = GetComponent<PooledObject>();
		if(pooled != null) {
			pooled.Relinquish();
		} else {
			gameObject.SetActive(false);
		}
	}
}
