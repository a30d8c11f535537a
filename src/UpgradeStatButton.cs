/*
 * Upgrade button for one ship stat: ShipStatBar sets the stat, ChangeShip sets the ship and shows
 * the next level's credit cost, and OnClick buys that level. A successful upgrade fires the
 * tutorial hook and shows the fleet bonus dialog whenever playerHasFleetBonus is true afterwards.
 * The user is then persisted and ChangeShip rebroadcast so the bar and this button redraw.
 */
using UnityEngine;

public class UpgradeStatButton : MonoBehaviour {
	
	public UILabel costText;
	public AudioClip soundEffect;
	private Spaceship.StatType stat;
	
	public OkDialog dialog;
	
	private string shipId;
	
	public Tutorials.Hook tutorial;
	
	public FleetBonusUnlockedDialog fleetBonusDialog;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {		
		
	}
	
	public void setStat(Spaceship.StatType val){
		stat = val;
	}
	
	private void OnClick(){
		Spaceship s = Spaceship.get(shipId);
		Player p = Player.getCurrent();
		
		int currentStat = s.playerStatLevel(p, stat);
		int[] levels = s.statLevels(stat);
		// levels[n] is the credit cost of going up from level n: with levels {100, 250}, level 1
		// costs 250, and at level 2 nothing is bought.
		if(s.playerHasShip(p) && currentStat < levels.Length && Economy.impulseCheckCredits(Player.getCurrent(), levels[currentStat])){
			s.playerUpgradeStat(Player.getCurrent(), stat);
			Tutorials.triggerHook(tutorial, Player.getCurrent());
			GameAudio.playEffect(soundEffect);
			
			//if we've unlocked the bonus, show the special dialog
			if(s.playerHasFleetBonus(p)){
				FleetBonusUnlockedDialog d = Instantiate(fleetBonusDialog) as FleetBonusUnlockedDialog;
				d.setShip(s);
				GenericDialog.show(d);
			}
		}
			
	
		User.getCurrent().persist();
		transform.root.BroadcastMessage ("ChangeShip", shipId);	
	}
	
	private void ChangeShip(string shipId){		
		this.shipId = shipId;
		
		Spaceship s = Spaceship.get(shipId);
		Player p = Player.getCurrent();
		
		int currentStat = s.playerStatLevel(p, stat);
		int[] levels = s.statLevels(stat);
		// The cost stays hidden for unowned ships and at max level, where currentStat reaches
		// levels.Length.
		if(!s.playerHasShip(p)){
			costText.text = string.Empty;
			costText.gameObject.SetActive(false);
		}
		else if(currentStat >= levels.Length){
			costText.text = string.Empty;
			costText.gameObject.SetActive(false);
		}
		else{
			costText.text = levels[currentStat].ToString();
			costText.gameObject.SetActive(true);
		}
	}
}
