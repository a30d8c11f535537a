/*
 * Holds one carousel entry's ship id and its looked-up Spaceship; setShipId also blanks the name
 * label.
 */
using UnityEngine;

public class ShipEntry : MonoBehaviour {
	
	public UILabel name;
		
	private string shipId;
	private Spaceship spaceship;
	
	public void setShipId(string id){
		shipId = id;
		spaceship = Spaceship.get(id);
		name.text = string.Empty;
	}
	
	public string getShipId(){
		return shipId;
	}
	
	public Spaceship getShip(){
		return spaceship;
	}
}
