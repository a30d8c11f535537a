using UnityEngine;

public class StartButton : MonoBehaviour {
	
	public GameObject menuToDestroy;
	
	public int layout;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Resets state and starts flight with the configured layout; needs a GameSceneController in
	/// the scene.
	/// </summary>
	private void OnClick(){
		MenuCamera.startFlight();
		GameState.reset();
		
		GameSceneController.find().useLayout(layout);
		GameSceneController.find().doStart();
		// Optional; left in place when unset.
		if(menuToDestroy != null){
			Destroy (menuToDestroy);	
		}
	} 
}
