/*
 * Each frame, shows loggedIn or loggedOut to match the Facebook login state; either object may be
 * left unassigned.
 */
using UnityEngine;

public class IsLoggedInToFacebook : MonoBehaviour {
	public GameObject loggedIn;
	public GameObject loggedOut;
	
	// Update is called once per frame
	void Update () {
		bool isLoggedIn = GlobalState.fb != null && GlobalState.fb.isInitialized() && GlobalState.fb.isLoggedIn();
		if(loggedIn != null) {
			loggedIn.SetActive(isLoggedIn);
		}
		if(loggedOut != null) {
			loggedOut.SetActive(!isLoggedIn);
		}
	}
}
