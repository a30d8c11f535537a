/*
 * Records the generating mission's id and story at Start, then plays the chosen mission dialog for
 * that mission when triggered.
 */
using UnityEngine;

public class MissionDialogAction : MonoBehaviour, ITriggerable {

	public Dialog.MissionDialog dialog;
	
	private string missionId;
	private string missionStory;

	// Use this for initialization
	void Start () {
		GameSceneController gameSceneController = GameSceneController.find();
		// If no mission is generating at Start, both values stay null for every later trigger.
		if(gameSceneController.missionController.isGeneratingMission()) {
			missionId = gameSceneController.missionController.getGeneratingMisssionId();
			missionStory = gameSceneController.missionController.getGenerationStory();
		}
	}

	// Update is called once per frame
	void Update () {

	}

	public void Trigger(){
		Transmission.missionDialog(missionId,missionStory,dialog);
	}
}
