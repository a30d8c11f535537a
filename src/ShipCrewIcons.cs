using UnityEngine;

/// <summary>
/// Shows one icon per crew member of the chosen ship.
/// </summary>
public class ShipCrewIcons : MonoBehaviour {
	public GameObject[] crew;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void ChangeShip(string id){
		Spaceship s = Spaceship.get(id);
		for (int i = 0; i < crew.Length; i++) {
			// Icons beyond the ship's crew count are hidden.
			crew[i].gameObject.SetActive(i < s.crew);
		}
	}
}
