/*
 * Clears the sibling UILabel's text at Start.
 */
using UnityEngine;

public class StoreName : MonoBehaviour {

	void Start() {
		UILabel label = GetComponent<UILabel>();
		label.text = "";
				
	}
}
