/*
 * Buy and assign button for the shown ship. ChangeShip records the ship and shows one of the
 * in-use, assign or purchase states, plus the icon for the ship's currency. OnClick selects an
 * owned ship, or tries to unlock an unowned one with credits or premium depending on costPremium.
 * It then persists the user and rebroadcasts ChangeShip from the root so this button and the other
 * receivers redraw.
 */
using UnityEngine;

public class ShipSelectButton : MonoBehaviour {
	
	public UILabel cost;
	public AudioClip soundEffect;

	public GameObject purchaseButton;
	public GameObject assignButton;
	public GameObject inUseButton;
	public GameObject crystalIcon;
	public GameObject premiumIcon;
	public GameObject premiumButton;
	public GameObject normalButton;
	public OkDialog dialog;
		
	private string shipId;
	private string purchase;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	private void OnClick(){		
		Spaceship s = Spaceship.get(shipId);
		// Owned ships are only selected, with no cost and no sound.
		if(s.playerHasShip(Player.getCurrent())){
			Player.getCurrent().setSelectedShip(shipId);
		}
		else if (!s.costPremium && Economy.impulseCheckCredits(Player.getCurrent(), s.cost)) {
            if (s.playerUnlock(Player.getCurrent())) {
                Player.getCurrent().setSelectedShip(shipId);
                GameAudio.playEffect(soundEffect);
            }

		} else if (s.costPremium && Economy.impulseCheckPremium(Player.getCurrent(), s.cost) && s.playerUnlock(Player.getCurrent())) {
			Player.getCurrent().setSelectedShip(shipId);
			GameAudio.playEffect(soundEffect);
		}
		
		// The persist runs whether or not anything was bought or selected.
		User.getCurrent().persist();
		
		//notify the parent
		transform.root.BroadcastMessage("ChangeShip", shipId);
	}
	
	
	//called when we're scrolling the panel
	private void ChangeShip(string id){
		
		shipId = id;
		
		Spaceship s = Spaceship.get(shipId);
		
		// All three states are cleared first so only the one chosen below stays visible.
		purchaseButton.SetActive(false);
		assignButton.SetActive(false);
		inUseButton.SetActive(false);
		
		crystalIcon.SetActive(!s.costPremium);
		premiumIcon.SetActive(s.costPremium);
		
		if(s.playerHasShip(Player.getCurrent())){
			if(id == Player.getCurrent().getSelectedShip()){
				inUseButton.SetActive(true);
			}
			else{
				assignButton.SetActive(true);
			}
		}
		else {
			purchaseButton.SetActive(true);
			cost.gameObject.SetActive(true);
			cost.text = s.cost.ToString();
			// The purchase style matches the ship's currency, credits or premium.
			normalButton.SetActive(!s.costPremium);
			premiumButton.SetActive(s.costPremium);
		}
		
		
		
	}
}
