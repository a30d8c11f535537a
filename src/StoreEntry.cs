/*
 * Fills one store row from a SaleItem: name, icon, sale tag, description, and whether the buy
 * button or the purchased marker shows. setItem must be called first; the UpdatePanel broadcast
 * after a purchase runs updateDisplay again.
 */
using UnityEngine;

public class StoreEntry : MonoBehaviour {
	
	public UILabel name;
	public UILabel description;
	public UISprite icon;
	
	public StoreBuyButton buyButton;
	public GameObject promoBanner;
	
	public GameObject purchased;
	
	public GameObject saleTag;
	public UILabel saleText;
	
	private string itemId;
	
	public void setItem(string id){
		itemId = id;
		
		buyButton.setItem(id);
		updateDisplay();
	}
	
	private void updateDisplay(){
		SaleItem item = SaleItem.get(itemId);
		
		name.text = item.name;
		
		string preColor = string.Empty;
		string postColor = string.Empty;
		
		// Credits and premium descriptions are wrapped in NGUI color tags closed by [-]; other
		// categories get no tags.
		switch(item.category){
		case SaleItem.Category.credits : preColor = "[F2F20C]"; postColor = "[-]"; break;
		case SaleItem.Category.premium : preColor = "[E033FD]"; postColor = "[-]"; break;
		}
		
		// The sale tag appears only when the item has non-empty sale text.
		if(item.saleText.Length > 0){
			saleTag.SetActive(true);
			saleText.text = item.saleText;
		}
		else{
			saleTag.SetActive(false);
		}
		description.text = preColor + item.description + postColor;
		
		
		bool canBuy = item.playerCanPurchaseMore (Player.getCurrent());
		buyButton.gameObject.SetActive(canBuy);
		purchased.SetActive(!canBuy);
		
		icon.spriteName = item.icon;
	
		// The promo banner shows only for boost items.
		promoBanner.SetActive(item.category == SaleItem.Category.boost);
	}
	
	private void UpdatePanel(){
		updateDisplay();	
	}
}
