using UnityEngine;

public class RewardAction : MonoBehaviour, ITriggerable {

	public int scoreValue = 0;
	public int coinValue = 1;
	
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {

	}

	public void Trigger() {
		GameState.addScore(scoreValue);
		GameState.addCoins(coinValue);

		// Returns the reward object to the pool, so it pays out once per spawn.
		ObjectPool.Destroy(gameObject);
	}
}
