/*
 * Other components reach the player's weapon, camera, afterburner, controls, path follower and
 * lane layout through this object via the scene controller. It gives the follower the segment
 * controller's current travelling path at Start. On each PathComplete message it first tells the
 * segment controller the path is done, then hands over the next path. Each frame it records the
 * player's world position in a static field.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
	public static Vector3 lastRecordedLocation = Vector3.zero;

	public Weapon weapon;
	public SpaceshipController spaceship;
	public PathFollower pathFollower;
	public GameCamera gameCamera;
	public Afterburner afterburner;
	public TouchControls controls;

	public ShipMesh shipMesh;
	public SpaceshipMovement movement;

	private LaneLayout lanes;

	// Use this for initialization
	void Start ()
	{
		SegmentController sc = GameSceneController.find().segmentController;
		pathFollower.setPath(sc.getTravelingPath().getPath());
		pathFollower.masterPath = sc.getTravelingPath();
	}
	
	// Update is called once per frame
	void Update()
	{
		lastRecordedLocation = transform.position;
	}

	void PathComplete() {
				
		SegmentController sc = GameSceneController.find().segmentController;
		sc.CompletePath();

		pathFollower.setPath((sc.getTravelingPath().getPath()));
		pathFollower.masterPath = sc.getTravelingPath();
	}

	void FlightStart()
	{
		// Replaces any assigned ship mesh with the one found among the children at flight start.
		shipMesh = GetComponentInChildren<ShipMesh>();
	}

	public void setLanes(LaneLayout laneLayout)
	{
		lanes = laneLayout;
	}

	public LaneLayout getLanes()
	{
		return lanes;
	}
}
