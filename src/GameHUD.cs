/*
 * Puts the current player's credits and premium on labels every frame; a static instance lets
 * doOnPurchase log the wallet and refresh at once.
 */
using UnityEngine;

/// <summary>
/// Shows the player's credits and premium currency.
/// </summary>
public class GameHUD : MonoBehaviour {

	public UILabel credits;
	public UILabel premium;

	private static GameHUD instance;

	void Awake () {
		instance = this;
	}

	void OnDestroy () {
		// Only the registered HUD clears the static, so a newer one stays registered.
		if(instance == this) {
			instance = null;
		}
	}

	void Update () {
		refresh();
	}

	private void refresh () {
		Player p = Player.getCurrent();
		if(credits != null) {
			credits.text = p.getCredits().ToString();
		}
		if(premium != null) {
			premium.text = p.getPremium().ToString();
		}
	}

	public static void doOnPurchase() {
		Player p = Player.getCurrent();
		Debug.Log("Wallet: " + p.getCredits() + " credits, " + p.getPremium() + " premium");
		if(instance != null) {
			instance.refresh();
		}
	}
}
