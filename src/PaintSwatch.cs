/*
 * One color tile in the paint panel: the panel gives it a ShipColor and a back reference, then
 * updateDisplay records the ship and tab and tints the sprite. Clicks forward to the panel's
 * selectColor only when the player owns the recorded ship.
 */
using UnityEngine;

public class PaintSwatch : MonoBehaviour {
	public UISprite sprite;
	public UILabel defaultLabel;
	
	public UISprite lockIcon;
	
	private PaintPanel paintPanel;
	private ShipColor color;
	private Spaceship ship;
	private PaintPanel.Tab tab;
	
	public float fadeAmount = 0.5f;
	
	private void Start () {
		
	}
	
	public void setPaintPanel(PaintPanel panel){
		paintPanel = panel;
	}
	
	public void setColor(ShipColor c){
		color = c;
	}
	
	public ShipColor getColor(){
		return color;
	}
	
	public void updateDisplay(Spaceship s, PaintPanel.Tab t){
		ship = s;
		tab = t;
		Player player = Player.getCurrent();
		
		Color c = color.toColor();
		// The color with id "default" shows the ship's own default for the active tab instead of
		// its stored value.
		if(color.id == "default"){
			if(tab == PaintPanel.Tab.Primary){
				c = ship.getDefaultPrimaryColor();
			}
			else{
				c = ship.getDefaultSecondaryColor();
			}
			defaultLabel.gameObject.SetActive(true);
		}
		else{
			defaultLabel.gameObject.SetActive(false);
		}
		
		lockIcon.gameObject.SetActive(!color.playerHasPurchased(player));
		
		// Alpha is 1 for an owned ship and fadeAmount (0.5 unless set) otherwise; RGB is kept.
		float amt = ship.playerHasShip(player) ? 1 : fadeAmount;
		c = new Color(c.r, c.g, c.b, amt);
		sprite.color = c;
	}
	
	private void OnClick(){
		// ship is only set once updateDisplay has run for this swatch.
		Player player = Player.getCurrent();
		if(ship.playerHasShip(player)){
			paintPanel.selectColor(this);
		}
	}
}
