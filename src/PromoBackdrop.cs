/*
 * Publishes itself on Start so PromoBackdropLoader can destroy it later.
 */
using UnityEngine;

public class PromoBackdrop : MonoBehaviour {

	public static PromoBackdrop instance;

	void Start (){
		instance = this;
    }
}
