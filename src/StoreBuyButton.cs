/*
 * Shows the store manager's price text for one SaleItem and buys it on click, then broadcasts
 * UpdatePanel from the root so entries such as StoreEntry refresh.
 */
using UnityEngine;

public class StoreBuyButton : MonoBehaviour {
	
	public OkDialog dialog;
	public UILabel text;
	
	private string itemId;
	
	public void setItem(string id){
		
		itemId = id;
		updateDisplay();
	}
	
	private void updateDisplay(){
		
		SaleItem itm = SaleItem.get(itemId);
		text.text = GlobalState.storeManager.getCost(itm);
	}
	
	
	void OnClick(){
		Debug.Log ("Buy: " + itemId);
		SaleItem itm = SaleItem.get(itemId);
		
		GlobalState.storeManager.buy(itm);
		transform.root.BroadcastMessage("UpdatePanel");
	}
	
}
