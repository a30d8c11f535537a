/*
 * Shows target at Start only while the player hasn't purchased the SaleItem named by promo.
 */
using UnityEngine;

public class RequirePoromotion : MonoBehaviour {
	
	public GameObject target;
	public string promo;
	
	// Use this for initialization
	void Start (){
		updateDisplay();
    }
	
	private void updateDisplay(){
		Player player = Player.getCurrent();
		bool show = !SaleItem.get(promo).playerHasPurchased(player);
		target.SetActive(show);
	}
}
