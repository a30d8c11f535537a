/*
 * Shows the logout display only while a Facebook login is active, and logs out on click once the
 * SDK is initialized and logged in.
 */
using UnityEngine;

public class FBLogoutButton : MonoBehaviour {
	public GameObject loggedoutDisplay;
	
	// Update is called once per frame
	void Update () 
	{
		bool isReady = GlobalState.fb != null && GlobalState.fb.isLoggedIn();
		loggedoutDisplay.SetActive(isReady);
	}
	
	void OnClick() 
	{
		if(GlobalState.fb != null && GlobalState.fb.isInitialized() && GlobalState.fb.isLoggedIn()) {
			GlobalState.fb.logout();
		}
	}
}
