/*
 * Mirrors a shared static waiting flag onto each instance's target every frame.
 */
using UnityEngine;

public class ResponseModal : MonoBehaviour {
	
	static bool waiting = false;
	
	public GameObject target;
	
	void Update(){
		target.SetActive(waiting);
	}
	
	static public void startWaiting(){
		waiting = true;
	}
	
	static public void endWaiting(){
		waiting = false;
	}
}
