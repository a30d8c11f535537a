using UnityEngine;

public class GameCenterLeaderboardButton : MonoBehaviour {
	private const string GAMECENTER_CONNECT_FLAG = "ios_gamecenter_connected";
	
	public UILabel status;
	public GameObject buttonLabel;
	
	void Start () {
		this.status.text = Loc.t("ios_gamecenter_connecting");
		this.updateDisplay();
	}
	
	void Update () {
		this.updateDisplay();
	}
	
	void OnClick () {
		bool isConnected = GameCenterClient.isSessionConnected();
		// Uses the session, not the stored account flag: showLeaderboards does nothing until a
		// session in this run has connected, so until then a tap connects.
		if(isConnected) {
			GameCenterClient.showLeaderboards();
		} else if(!GameCenterClient.isConnecting()) {
			GameCenterClient.connect();
		}
			
	}
	
	private void updateDisplay() {
		// The status label shows only while a connection is pending. Otherwise the button label
		// shows.
		bool active = false;
		if(GameCenterClient.isSessionConnected()){
			active = true;
		} else if(GameCenterClient.isConnecting()) {
			active = false;
		} else {
			active = true;
		}
		this.status.gameObject.SetActive(!active);
		this.buttonLabel.gameObject.SetActive(active);
	}
}
