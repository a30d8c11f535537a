/*
 * Builds the store list once the store manager reports loaded: promotions first, then the boost,
 * credits and premium sections, all as children of one UIGrid. Each child's name is the section
 * counter, then a two-digit entry number (00 for a header), then the key, so sorting by name keeps
 * headers first and sections in order. After filling, the collider is sized to cover every child
 * row and the grid is repositioned.
 */
using UnityEngine;

public class StoreList : MonoBehaviour {
	
	public StoreHeader header;
	public StoreEntry entry;
	
	/// <summary>
	/// Increments once per section, starting at 0 for promotions, and leads every child name.
	/// </summary>
	private int categoryCount;
	/// <summary>
	/// Left at 0 for promotions, so the first promotion is named 000promotion; createCategory
	/// resets it to 1.
	/// </summary>
	private int entityCount;
	
	public UIGrid grid;
	public BoxCollider gridCollider;
	public GameObject loading;
	
	private bool initialized;
	
	public BasePromotion[] promotions;
	
	// Use this for initialization
	void Start () {
		GlobalState.storeManager.initialize();
	}
	
	// Update is called once per frame
	void Update () {
		// Polled each frame until loaded, so populate runs once.
		if(!initialized){
			if(GlobalState.storeManager.isLoaded()){
				initialized = true;
				loading.SetActive(false);
				populate();
			}
		}	
	}
	
	private void populate(){
		addPromotions();
		createCategory(SaleItem.Category.boost);
		createCategory(SaleItem.Category.credits, Loc.t ("store_buycredits_title"));
		createCategory(SaleItem.Category.premium, Loc.t("store_buypremium_title"));
		// Example: cellHeight 100 with 12 children gives height 1200, and the collider is centered
		// at y -600 so it spans the rows from the grid's origin downward.
		float height = grid.cellHeight * grid.transform.childCount;
		gridCollider.center = new Vector3(0, -1 * height / 2, 0);
		gridCollider.size = new Vector3(gridCollider.size.x, height, 0);
		grid.Reposition();
	}
	
	private void createCategory(SaleItem.Category category, string name = ""){
		
		if(name.Length > 0){
			StoreHeader h = Instantiate(header) as StoreHeader;
			h.transform.parent = grid.transform;
			h.transform.localScale = Vector3.one;
			h.setText(name);
			// For the credits section categoryCount is 2, so its header is named 200 plus the
			// title and its first item 201 plus the key.
			h.gameObject.name = categoryCount + "00" + name;
				
		}	
		string[] keys = SaleItem.getAllKeys();
		// Restarts at 1 so the header's "00" sorts first; two digits keep ten or more items in order.
		entityCount = 1;
		foreach(string key in keys){
			SaleItem item = SaleItem.get(key);
			// Items appear only if they are in this section, buyable per the store manager and
			// flagged showInStore.
			if(item.category == category && GlobalState.storeManager.canBuy(item) && item.showInStore){
				
				StoreEntry panel = Instantiate(entry) as StoreEntry;
				panel.transform.parent = grid.transform;
				panel.transform.localScale = Vector3.one;
				panel.setItem(key);
				panel.gameObject.name = categoryCount + entityCount.ToString("00") + key;
				
				entityCount++;
			}
		}
		categoryCount++;
	}
	
	
	private void addPromotions(){
		foreach(BasePromotion panel in promotions){
			// Each promotion prefab decides through canShow; hidden ones take no entry number.
			bool show = panel.canShow();
			if(show){
				BasePromotion prom = Instantiate(panel) as BasePromotion;
				prom.transform.parent = grid.transform;
				prom.transform.localScale = Vector3.one;
				prom.gameObject.name = categoryCount + entityCount.ToString("00") + "promotion";
				
				entityCount++;
			}
		}
		categoryCount++;
	}
	
	
}
