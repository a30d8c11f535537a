using UnityEngine;

/// <summary>
/// Hides the login prompt while the SDK is not ready, while a login is loading, and after one
/// attempt until a login hides the button.
/// </summary>
public class FBLoginButton : MonoBehaviour {
	public GameObject loggedoutDisplay;
	public GameObject thinkingDisplay;
	
	public UILabel statusMessage;
	
	private bool loginAttempted = false;
	// Use this for initialization
	void Start () {
		statusMessage.gameObject.SetActive(true);
		statusMessage.text = string.Empty;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(GlobalState.fb == null || !GlobalState.fb.isInitialized()) {
			statusMessage.text = Loc.t("error_fb_connect");
			thinkingDisplay.SetActive(false);
			loggedoutDisplay.SetActive(false);
		} else {
			bool isloading = GlobalState.fb.isLoadingUser();
			bool isloggedIn = GlobalState.fb.isLoggedIn();
			thinkingDisplay.SetActive(isloading);
			// After the first attempt the prompt stays hidden, so a failed login shows the last
			// error rather than the button.
			loggedoutDisplay.SetActive(!isloading && !isloggedIn && !loginAttempted);
			statusMessage.gameObject.SetActive(!isloading);
			if(!isloading && loginAttempted) {
				statusMessage.text = GlobalState.fb.getLastError();
			}
		}
	}
	
	void OnClick() 
	{
		if(GlobalState.fb != null && GlobalState.fb.isInitialized() && !GlobalState.fb.isLoggedIn()) {
			loginAttempted = true;
			GlobalState.fb.login();
		}
	}
	
	void OnDisable ()
	{
		loginAttempted = false;
	}
}
