/*
 * After the FlightStart message, places the target object lookAheadDistance ahead of the follower
 * along its spline, then offsets it by the current lane's position.
 */
using UnityEngine;

public class FiringTarget : MonoBehaviour
{
	public TouchControls controls;
	public PathFollower lookAheadPath;
	public float lookAheadDistance;
	public GameObject target;

	private bool active;

	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update ()
	{
		if (active)
		{
			float distance = lookAheadPath.getDistance()  + lookAheadDistance;
			float normalized = lookAheadPath.path.ConvertDistanceToNormalizedParameter(distance);
			Vector3 point = lookAheadPath.path.GetPositionOnSpline(normalized);
			
			LaneLayout lanes = GameSceneController.find().player.getLanes();
			Vector3 pos = lanes.LanePosition(controls.getCurrentLane(), 0);
			
			target.transform.position = point;
			// World position is set first and the lane offset is then added to localPosition, so
			// the offset is applied in the parent's space.
			target.transform.localPosition += pos;
		}
	}

	void FlightStart()
	{
		active = true;
	}
}
