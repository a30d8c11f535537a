/*
 * Builds one ShipEntry per Spaceship key along the x axis, spacing apart, and centers the player's
 * selected ship. Each frame it reads whichever entry UICenterOnChild has centered and, when that
 * ship differs, broadcasts ChangeShip to the receivers under uiParentPanel. Its own ChangeShip
 * handler relays the id to the in-game player, records shipIndex and sets the name label. It also
 * slides the SlidingShipDisplay to match the scroll position, and currentShipModel returns the
 * model at shipIndex.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShipCarousel : BaseCarousel {

	public UIPanel uiParentPanel;
	public UICenterOnChild selectedPanel;
	public UIScrollView scrollView;
	public ShipEntry panel;
	public float spacing;
	public SlidingShipDisplay slidingDisplay;
	/// <summary>
	/// Id of the ship last broadcast; Update compares against it so ChangeShip is sent only on a
	/// change.
	/// </summary>
	private string selectedShip;
	
	public UILabel name;
	
	private UIPanel scrollingPanel;
	/// <summary>
	/// Counted in Start, so it equals panels.Count; Update uses it to turn the scroll offset into a
	/// fraction.
	/// </summary>
	private int shipCount;
	
	private List<ShipEntry> panels;
	
	private int shipIndex;
	
	private void Start() {
		scrollingPanel = GetComponent<UIPanel>();
		shipCount = 0;
		panels = new List<ShipEntry>();
		
		string[] keys = Spaceship.getAllKeys();
		
		
		Player player = Player.getCurrent();
		selectedShip = player.getSelectedShip();
		
		for(int i = 0; i < keys.Length; i++){
			ShipEntry p = Instantiate(panel) as ShipEntry;
			p.setShipId(keys[i]);
			p.transform.parent = transform;
			p.transform.localScale = Vector3.one;
			p.transform.localPosition = new Vector3(i * spacing, 0, 0);
			p.GetComponent<UIDragScrollView>().scrollView = scrollView;
			if(keys[i] == selectedShip){
				selectedPanel.CenterOn(p.transform);
			}
			panels.Add(p);
			
			shipCount++;
		}
		
		// Broadcasting the initial selection lets listeners draw before the user scrolls.
		changeShip(selectedShip);
	}
	
	private void Update () {
		GameObject target = selectedPanel.centeredObject;
		// centeredObject stays null until centering has settled on an entry.
		if(target != null){
			Spaceship s = target.GetComponent<ShipEntry>().getShip();
			if(s.id != selectedShip){
				changeShip(s.id);
			}
		}
		
		// Example: with spacing 200 and 5 ships, a panel x of -400 gives 400 / 200 / 5 = 0.4, the
		// third entry; setPosition scales 0.4 back by its own spacing and count to bring that
		// model to its start position.
		float input = -scrollingPanel.transform.localPosition.x / spacing / shipCount;
		slidingDisplay.setPosition(input);
	}
	
	private void changeShip(string id){
		selectedShip = id;
		uiParentPanel.BroadcastMessage("ChangeShip", id, SendMessageOptions.DontRequireReceiver);
	}
	
	//called when we're scrolling the panel
	private void ChangeShip(string id){
		// Runs when the ChangeShip broadcast reaches this object; the relay to the player happens
		// only when a GameSceneController is found.
		GameSceneController controller = GameSceneController.find ();
		if(controller != null){
			controller.player.BroadcastMessage("ChangeShip", id, SendMessageOptions.DontRequireReceiver);
		}
		for(int i = 0; i < panels.Count; i++){
			ShipEntry e = panels[i];
			// When the id matches no entry, shipIndex keeps its previous value.
			if(e.getShipId() == id){
				shipIndex = i;
				break;
			}
		}
		Spaceship s = Spaceship.get(id);
		name.text = s.name;
	}
	
	public override void nextPanel(){
		changePanel(1);
	}
	
	public override void previousPanel(){
		changePanel(-1);
	}
	
	public GameObject currentShipModel(){
		return slidingDisplay.getShipAt(shipIndex);
	}
	
	/// <summary>
	/// Finds the centered entry's index (0 if none matches), steps by amt and clamps to the ends:
	/// previousPanel at index 0 stays at 0, and nextPanel at index 5 of 6 stays at 5.
	/// </summary>
	private void changePanel(int amt){	
		GameObject target = selectedPanel.centeredObject;
		int index = 0;
		for (int i = 0; i < panels.Count; ++i) {
			ShipEntry panel = panels[i];
			if(panel.gameObject == target){
				index = i;
				break;
			}
		}
		
		int newIndex = Mathf.Clamp(index+amt, 0, panels.Count-1);
		
		selectedPanel.CenterOn(panels[newIndex].transform);
	}
}
