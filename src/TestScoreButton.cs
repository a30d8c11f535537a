using UnityEngine;

public class TestScoreButton : MonoBehaviour {
	/// <summary>
	/// Shared status text written by social and tracking code, then shown each frame.
	/// </summary>
	public static string msg; 
	
	public UILabel msgBox;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		msgBox.text = msg;
	}
	
	void OnClick() {
		GlobalState.leaderboardManager.logScore(1);
	}
}
