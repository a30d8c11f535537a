/*
 * Drives the camera rig through timed actions begun by startAction or startPointAction: following
 * a spline, easing back to the start position, or moving to a point, each blended in over the
 * action duration. Separately, the inner camera drifts toward a skew offset taken from the move
 * target passed to setMoveTarget. It always looks at a look target that glides toward the ship
 * plus an offset in death mode. ShipDisabled and ShipRestored switch the death camera path on and
 * off. FlightStart enables the camera and records the base speed used to scale skew delays.
 */
using UnityEngine;

public class GameCamera : MonoBehaviour
{
	public enum CameraMovement
	{
		PathMovement,
		Reset,
		Stay,
		MoveToPoint
	}

	public PathFollower follower;

	public Camera theCamera;
	public Camera deathCamera;
	public GameObject dimmer;
	public Vector3 lookTarget;

	public float maneuverability = 0.4f;
	public float deathCamTransitionTime = 2f;
	public float deathCamRotationSpeed = 2f;

	private Vector3 startPos;

	/// <summary>
	/// Stay means Update runs no movement routine, so the rig stays where it is.
	/// </summary>
	private CameraMovement currentAction = CameraMovement.Stay;
	private Vector3 actionStart, actionEnd;
	private float actionDuration;
	private float actionTime;

	private float pathDistance;
	private float pathSpeed;
	private float pathLength;
	private Vector3 moveTarget;

	private Spline cameraPath;
	public Spline deathPath;

	private Vector3 actualLookTarget;
	private bool deathMode;
	public Vector3 deathCamLookTarget;

	public Shake cameraShake;
	public float shakeAmount;

	public Vector3 skewAmount;
	public float skewDelay;
	private float skewSpeed;
	private float baseSpeed;

	private Vector3 skew;
	private float timeToSkew;


	// Use this for initialization
	void Start () {
		startPos = transform.localPosition;
		moveTarget = Vector3.zero;
		deathCamera.gameObject.SetActive(false);
		theCamera.enabled = false;
		dimmer.SetActive(false);
		actualLookTarget = lookTarget;

		skew = Vector3.zero;
		timeToSkew = 0f;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// actionTime is shared by all three movement routines, and both start methods reset it to
		// zero.
		actionTime += Time.deltaTime;

		GameSceneController gsc = GameSceneController.find();
		switch (currentAction)
		{
		case CameraMovement.PathMovement:
			cameraFollow();
			break;

		case CameraMovement.Reset:
			cameraReset();
			break;

		case CameraMovement.MoveToPoint:
			cameraTranslate();
			break;
		}

		// The inner camera's catch-up step scales with the global game speed, so faster flight
		// moves it faster.
		float speed = maneuverability * GameState.speed * Time.deltaTime;
		Vector3 targetPos = Vector3.zero;

		Vector3 baseSkew = Vector3.zero;
		// Skew only builds while the rig is staying or resetting. During path or point moves,
		// skewSpeed takes the action's path speed and the skew target stays zero, so any skew
		// eases out.
		if (currentAction == CameraMovement.Stay || currentAction == CameraMovement.Reset)
		{
			// During the delay set by setMoveTarget the current skew is held. After it, the target
			// becomes moveTarget scaled per axis by skewAmount.
			if (timeToSkew > 0f)
			{
				timeToSkew -= Time.deltaTime;
				baseSkew = skew;
			}
			else
			{
				baseSkew = new Vector3(moveTarget.x * skewAmount.x, moveTarget.y * skewAmount.y, moveTarget.z * skewAmount.z);
			}
		}
		else
		{
			skewSpeed = pathSpeed;
		}

		skew = Vector3.MoveTowards(skew, baseSkew, skewSpeed * Time.deltaTime);
		targetPos += skew;
		// targetPos holds only the skew, so the camera's local position trails toward that offset
		// from the rig origin.
		theCamera.transform.localPosition = Vector3.MoveTowards(theCamera.transform.localPosition, targetPos, speed);
		
		Vector3 target = lookTarget;
		if (deathMode)
		{
			target = gsc.player.controls.transform.localPosition + deathCamLookTarget;
		}
		// The look target moves at deathCamRotationSpeed both into and out of death mode.
		actualLookTarget = Vector3.MoveTowards(actualLookTarget, target, deathCamRotationSpeed * Time.deltaTime);

		// remove parent position from target, but keep x and y pos
		Vector3 point = actualLookTarget;
		point += Vector3.right * theCamera.transform.localPosition.x;
		point += Vector3.up * theCamera.transform.localPosition.y;
		
		// The point is converted through the rig's parent into world space for LookAt. Passing the
		// follower's up keeps the camera's roll aligned with the ship.
		point = transform.parent.TransformPoint(point);

		theCamera.transform.LookAt(point, follower.transform.up);
	}

	public void startAction(CameraMovement action, float time, Spline path, float pathSpeed)
	{
		Debug.Log("Starting: " + action);
		currentAction = action;
		cameraPath = path;
		actionTime = 0f;
		actionDuration = time;
		pathDistance = 0f;
		this.pathSpeed = pathSpeed;
		pathLength = 0;

		// cameraFollow writes world positions, so its start is taken in world space, while the
		// other actions blend local positions.
		if (action == CameraMovement.PathMovement)
		{
			actionStart = transform.position;
		}
		else
		{
			actionStart = transform.localPosition;
		}

		if (path != null)
		{
			// Length of the whole spline in distance units; following stops once it is reached.
			pathLength = path.ConvertNormalizedParameterToDistance(1f);
		}
	}

	public void startPointAction(CameraMovement action, float time, Vector3 point, float pathSpeed)
	{
		Debug.Log("Starting: " + action);
		currentAction = action;
		actionTime = 0f;
		actionDuration = time;
		pathDistance = 0f;
		this.pathSpeed = pathSpeed;
		pathLength = 0;

		actionStart = transform.localPosition;
		// The world point is stored in the parent's local space to match the localPosition
		// blending in cameraTranslate.
		actionEnd = transform.parent.InverseTransformPoint(point);

		Debug.Log(actionStart + " " + actionEnd);
	}

	private void cameraFollow()
	{
		// At the path's end the rig stops moving and holds its position until another action
		// starts.
		if (pathDistance < pathLength)
		{
			float blend = 1f;
			if (actionDuration > 0 && actionTime < actionDuration)
			{
				// For example, a duration of 2 at actionTime 0.5 gives 0.25, so the rig sits a
				// quarter of the way from its fixed start toward a spline point that keeps
				// advancing.
				blend = actionTime / actionDuration;
			}

			pathDistance += pathSpeed * Time.deltaTime;
			pathDistance = Mathf.Min(pathDistance, pathLength);

			float normalized = cameraPath.ConvertDistanceToNormalizedParameter(pathDistance);
			Vector3 point = cameraPath.GetPositionOnSpline(normalized);
			
			transform.position = Vector3.Lerp(actionStart, point, blend);
		}
	}

	private void cameraReset()
	{
		float blend = 1f;
		if (actionDuration > 0 && actionTime < actionDuration)
		{
			blend = actionTime / actionDuration;
		}

		transform.localPosition = Vector3.Lerp(actionStart, startPos, blend);
	}

	private void cameraTranslate()
	{
		float blend = 1f;
		if (actionDuration > 0 && actionTime < actionDuration)
		{
			blend = actionTime / actionDuration;
		}

		transform.localPosition = Vector3.Lerp(actionStart, actionEnd, blend);
	}

	public void setMoveTarget(Vector3 to, Vector3 from, float speed)
	{
		float distance = Vector3.Distance(from, to);
		// For example, distance 4 at speed 2 gives timeToMax 2. With skewDelay 0.5, 4 / 1.5 ≈ 2.67
		// is larger than 2, so skew moves at 2.67 and covers the distance in the time left after
		// the delay.
		float timeToMax = distance / speed;

		skewSpeed = Mathf.Max(distance / (timeToMax - skewDelay), speed);

		moveTarget = to;

		// The hold delay grows in proportion to the current speed relative to the speed recorded
		// at FlightStart; twice that speed doubles it.
		timeToSkew = skewDelay * GameState.speed / baseSpeed;
	}

	public void teleportCamera(Vector3 pos)
	{
		transform.position = pos;
	}

	void ShipDisabled()
	{
		deathMode = true;
		deathCamera.gameObject.SetActive(true);
		dimmer.SetActive(true);

		// The death path is travelled at deathCamRotationSpeed and blended in over
		// deathCamTransitionTime.
		startAction(CameraMovement.PathMovement, deathCamTransitionTime, deathPath, deathCamRotationSpeed);
	}

	void ShipRestored()
	{
		deathMode = false;
		deathCamera.gameObject.SetActive(false);
		dimmer.SetActive(false);

		startAction(CameraMovement.Reset, deathCamTransitionTime, deathPath, deathCamRotationSpeed);
	}

	void FlightStart()
	{
		theCamera.enabled = true;

		baseSpeed = GameState.speed;
	}

	void OnCollide()
	{
		cameraShake.doShake(shakeAmount);
	}
}
