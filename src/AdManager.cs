using UnityEngine;

/// <summary>
/// Made on first use. A purchase removes ads for good, kept as a player unlock.
/// </summary>
public class AdManager {

	private const string ADS_DISABLED = "ads_disabled";

	private static AdManager _instance;

	private bool initialized;

	public static AdManager instance {
		get {
			if (_instance == null) {
				_instance = new AdManager();
			}
			return _instance;
		}
	}

	public void initialize() {
		if (!initialized) {
			initialized = true;
			Debug.Log("Ads initialized, disabled: " + isPurchaseDisabled());
		}
	}

	public void disableAdsForPurchase() {
		if (!isPurchaseDisabled()) {
			Player.getCurrent().setUnlock(ADS_DISABLED, true);
			User.getCurrent().persist();
		}
	}

	public bool isPurchaseDisabled() {
		return Player.getCurrent().checkUnlock(ADS_DISABLED);
	}
}
