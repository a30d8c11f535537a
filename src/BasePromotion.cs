/*
 * Base store promotion whose canShow always allows display; subclasses override it.
 */
using UnityEngine;

public class BasePromotion : MonoBehaviour {
	
	public virtual bool canShow(){
		return true;
	}
}
