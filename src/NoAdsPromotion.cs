/*
 * Each frame shows the container when no AdManager exists or purchases aren't disabled.
 */
using UnityEngine;

public class NoAdsPromotion : BasePromotion {
	
	public GameObject container;
	
	void Update() {
		container.SetActive(AdManager.instance == null || !AdManager.instance.isPurchaseDisabled());
	}
	
	public override bool canShow(){
		return true;
	}
}
