/*
 * Plays every listed particle system once whenever the global coin count rises above the last
 * count seen, then remembers the new count.
 */
using UnityEngine;

public class CoinBink : MonoBehaviour {

	public ParticleSystem[] particles;
	private float coins;

	// Use this for initialization
	void Start () {
		coins = GameState.getCoins();
	}
	
	// Update is called once per frame
	void Update () {
		if (GameState.getCoins() > coins)
		{
			coins = GameState.getCoins();

			foreach (ParticleSystem part in particles)
			{
				part.Play();
			}

		}
	}
}
