/*
 * Drives the ship paint screen: Start builds one PaintSwatch per ShipColor key under the grid, and
 * swatch clicks come back through selectColor. State changes such as a tab switch, a purchase or a
 * ChangeShip message only set requireUpdate, and Update redraws once on the next frame.
 * selectColor applies an owned color to the current ship for the active tab, persists the user and
 * rebroadcasts ChangeShip from the root. An unowned color opens the BuyColorWidget instead, and
 * its purchase path goes through buyColor and back into selectColor.
 */
using UnityEngine;
using System.Collections.Generic;

public class PaintPanel : MonoBehaviour {
	public UIGrid swatchGrid;
	public PaintSwatch swatch;
	public ShipCarousel carousel;
	public GameObject tab1;
	public GameObject tab2;
	
	public UISprite primaryColor;
	public UISprite secondaryColor;
	
	public GameObject lockedContent;
	public GameObject unlockedContent;
	
	public AudioClip buyPaintSound;
	public AudioClip usePaintSound;
	
	public BuyColorWidget buyColorWidget;
	
	/// <summary>
	/// Starts true so the first frame draws; state changes set it again and Update clears it after
	/// one redraw.
	/// </summary>
	private bool requireUpdate = true;
	
	public enum Tab{
		Primary,
		Secondary
	}
	
	private Tab currentTab;
	
	private List<PaintSwatch> swatches;
	
	private Spaceship currentShip;
	
	private void Start () {
		swatches = new List<PaintSwatch>();
		string[] keys = ShipColor.getAllKeys();
		for (int i = 0; i < keys.Length; i++){
			string key = keys[i];
			ShipColor c = ShipColor.get(key);
			
			PaintSwatch panel = Instantiate(swatch) as PaintSwatch;
			// Parenting under the grid lets swatchGrid.Reposition below lay the swatches out.
			panel.transform.parent = swatchGrid.transform;
			panel.name = "color_" + i;
			panel.transform.localScale = Vector3.one;

			panel.setColor(c);
			panel.setPaintPanel(this);
			
			swatches.Add(panel);
		}
		swatchGrid.Reposition();
		buyColorWidget.gameObject.SetActive(false);
	}
	
	private void Update () {
		if(requireUpdate){
			updateDisplay();
			requireUpdate = false;
		}
	}
	
	private void updateDisplay(){
		Player player = Player.getCurrent();
		
		tab1.SetActive(currentTab == Tab.Primary);
		tab2.SetActive(currentTab == Tab.Secondary);
		// Nothing ship-specific is drawn until a ChangeShip message has set currentShip; before
		// that only the tab markers update.
		if(currentShip != null){

			ShipPainter.paintPrimary(player, currentShip, carousel.currentShipModel());
			ShipPainter.paintSecondary(player, currentShip, carousel.currentShipModel());
		
			primaryColor.color = ShipPainter.getPrimaryColor(player, currentShip);
			secondaryColor.color = ShipPainter.getSecondaryColor(player, currentShip);
			
			foreach(PaintSwatch swatch in swatches){
				swatch.updateDisplay(currentShip, currentTab);
			}
			
			bool unlocked = currentShip.playerHasShip(player);
			unlockedContent.SetActive(unlocked);
			lockedContent.SetActive(!unlocked);
		}
	}
	
	/// <summary>
	/// fromPurchase suppresses the use sound, because buyColor plays its own purchase sound right
	/// after.
	/// </summary>
	public void selectColor(PaintSwatch swatch, bool fromPurchase=false){
		ShipColor c = swatch.getColor();
		Player player = Player.getCurrent();
		
		if(c.playerHasPurchased(player)){
			if(currentTab == Tab.Primary){
				currentShip.setPrimaryColor(player, c);
			}
			else{
				currentShip.setSecondaryColor(player, c);
			}
			//save
			User.getCurrent().persist();
			requireUpdate = true;
			// Rebroadcasting ChangeShip from the root makes the receivers under it, this panel
			// included, refresh for the same ship.
			transform.root.BroadcastMessage("ChangeShip", currentShip.id);
			
			if(!fromPurchase){
				GameAudio.playEffect(usePaintSound);
			}
			buyColorWidget.gameObject.SetActive(false);
	
		}
		else{
			buyColorWidget.setSwatch(swatch);
			buyColorWidget.gameObject.SetActive(true);
		}
	}
	
	public void setTab(Tab tab){
		currentTab = tab;
		requireUpdate = true;
	}
	
	public void buyColor(PaintSwatch swatch){
		ShipColor c = swatch.getColor();
		Player player = Player.getCurrent();	
		
		// The color is bought only when Economy.impulseCheckPremium returns true; otherwise
		// nothing changes here, but the persist below still runs.
		if(Economy.impulseCheckPremium(player, c.cost)){
			c.playerPurchase(player);
			
			buyColorWidget.gameObject.SetActive(false);
			requireUpdate = true;
			
			// The color now counts as purchased, so selectColor applies it to the active tab and
			// hides the widget.
			selectColor(swatch, true);
			
			GameAudio.playEffect(buyPaintSound);
		}
		User.getCurrent().persist();
	}
	
	
	
	/// <summary>
	/// Invoked by name through BroadcastMessage; it only records the ship and leaves the drawing to
	/// Update.
	/// </summary>
	private void ChangeShip(string id){		
		currentShip = Spaceship.get(id);		
		requireUpdate = true;
	}
}
