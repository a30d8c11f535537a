/*
 * When triggered, starts a camera action on the player's game camera: MoveToPoint sends the
 * position of cameraPoint, and every other movement type sends the path spline.
 */
using UnityEngine;

public class CameraAction : MonoBehaviour, ITriggerable {

	public Spline path;
	public Transform cameraPoint;
	public GameCamera.CameraMovement type = GameCamera.CameraMovement.Stay;
	public float time = 1.0f;
	public float pathSpeed = 2.0f;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void Trigger(){
		GameCamera cam = GameSceneController.find().player.gameCamera;
		if(type == GameCamera.CameraMovement.MoveToPoint) {
			cam.startPointAction(type, time, cameraPoint.position, pathSpeed);
		} else {
			cam.startAction(type, time, path, pathSpeed);
		}
	}
}
