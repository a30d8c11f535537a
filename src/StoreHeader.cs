/*
 * Category header row in the store list; setText sets its title label.
 */
using UnityEngine;

public class StoreHeader : MonoBehaviour {
	
	public UILabel title;
	
	public void setText(string t){
		title.text = t;
	}
	
}
