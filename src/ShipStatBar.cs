/*
 * One stat row for the shown ship: on ChangeShip it fills the current bar with the player's stat
 * total and the potential bar with the base plus the max level. It offers the upgrade button while
 * the player owns the ship and is below that cap, and describes the next level's stat.
 */
using UnityEngine;

public class ShipStatBar : MonoBehaviour {
	
	public UILabel name;
	public UILabel description;
	public GridProgressBar barCurrent;
	public GridProgressBar barPotential;
	
	public float max;
	
	public Spaceship.StatType stat;
	public UpgradeStatButton upgradeBtn;
	public GameObject maxedBtn;
	
	public string statName;
	
	/// <summary>
	/// Awake hands the stat to the upgrade button before Start runs.
	/// </summary>
	private void Awake(){
		upgradeBtn.setStat(stat);
	}
	
	// Use this for initialization
	void Start () {
		name.text = Loc.t(statName);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	private void ChangeShip(string shipId) {
		Spaceship ship = Spaceship.get(shipId);
		Player player = Player.getCurrent();
		
		int cur = ship.playerStatTotal(player, stat);
		// Example: base 3 and max level 4 give possible 7; with cur 5 an owner may upgrade, and
		// the description is that of level 6.
		int possible = ship.baseStat(stat) + ship.statMaxLevel(stat);
		
		barCurrent.setProgress(cur);
		barPotential.setProgress(possible);
		
		bool canUpgrade = ship.playerHasShip(player) && cur < possible;
		
		upgradeBtn.gameObject.SetActive (canUpgrade);
		maxedBtn.SetActive (cur == possible);
		
		string statKey = string.Empty;
		if(cur < possible){
			statKey = ShipStat.getKeyForLevel(stat, cur+1);
		}
		// An empty key, at the cap or from getKeyForLevel, clears the description.
		if(statKey.Length > 0){
			ShipStat s = ShipStat.get(statKey);
			description.text = s.description;
		}
		else{
			description.text = string.Empty;
		}
	} 
}
