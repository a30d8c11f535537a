using UnityEngine;

/// <summary>
/// Promotion tile for one store item; on purchase it loads the thanks scene and may open the
/// painting panel.
/// </summary>
public class StorePromotion : BasePromotion {
	
	public string storeItemId;
	public UILabel price;
	
	public GenericDialog thanksDialog;
	public string thanksTarget = "ShipsMenu";
	
	public const string PAINTING_SPECIAL_CASE = "ShipsMenuPainting";
	
	
	void Start(){
	    if(storeItemId.Length > 0){
			SaleItem item = SaleItem.get(storeItemId);
			if(price != null){
				price.text = GlobalState.storeManager.getCost(item);	
			}
		}
	}
	
	void Update(){
		if(storeItemId.Length > 0){
			SaleItem item = SaleItem.get(storeItemId);
			// Checked every frame until the item is owned; onPurchase then runs once.
			if(item.playerHasPurchased(Player.getCurrent())){
				//if we own this already, go to the thanks page or back to the shop
				onPurchase();
				enabled = false;
			}
		}
	}
	
	void OnClick(){
		SaleItem item = SaleItem.get(storeItemId);
		if(item != null && GlobalState.storeManager != null){
			// Items the player cannot buy more of are ignored.
			if(item.playerCanPurchaseMore(Player.getCurrent())){
                GlobalState.storeManager.buy(item);
			}
		}
	}
	
	void onPurchase(){
		if(thanksDialog != null){
			// Handed to the menu to show after loading.
			Menu.onLoadDialog = thanksDialog;
		}
		thanksDialog = null; // remove the modal so we don't show it the second time
		if(thanksTarget.Length > 0){
			// This marker name is not a real scene; it loads ShipsMenu and flags the paint panel
			// to open.
			if(thanksTarget == PAINTING_SPECIAL_CASE){
				thanksTarget = "ShipsMenu";
				//now trigger the paint window to open
				PaintingAutoSwitcher.autoSwitch = true;
			}
			
			Application.LoadLevelAdditive(thanksTarget);
		}
		
		//some items cause a background change, and this needs to be updated in game
		GameSceneController game = GameSceneController.find();
		if(game != null){
			game.backgroundController.replaceBackground(Player.getCurrent().getCurrentZone());
		}
		
	}
	
	public override bool canShow(){
		bool show = true;
	    if(storeItemId.Length > 0){
			SaleItem item = SaleItem.get(storeItemId);
			// Empty item ids always show.
			show = GlobalState.storeManager.canBuy(item) && item.playerCanPurchaseMore(Player.getCurrent());
		}
			
		return show;
	}
}
