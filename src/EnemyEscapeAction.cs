/*
 * Captures the generating mission's id and story at Start. When triggered while an enemy is
 * active, sends that enemy along escapePath and plays the mission's fail dialog.
 */
using UnityEngine;

public class EnemyEscapeAction : MonoBehaviour, ITriggerable {

	public Spline escapePath;
	
	private string missionId;
	private string missionStory;

	// Use this for initialization
	void Start () {
		GameSceneController gameSceneController = GameSceneController.find();
		// Outside mission generation both fields stay null and are passed to the dialog as null.
		if(gameSceneController.missionController.isGeneratingMission()) {
			missionId = gameSceneController.missionController.getGeneratingMisssionId();
			missionStory = gameSceneController.missionController.getGenerationStory();
			
		}
	}

	// Update is called once per frame
	void Update () {

	}

	public void Trigger() {
		if(EnemyShip.activeEnemy != null) {
			EnemyShip ship = EnemyShip.activeEnemy;
			ship.finishEscape(escapePath);
			Transmission.missionDialog(missionId,missionStory,Dialog.MissionDialog.fail);
		}
	}
}
