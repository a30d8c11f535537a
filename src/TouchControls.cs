/*
 * Turns touches, with the left mouse button as finger id -1, into lane swipes, barrel rolls, taps
 * and a held fire trigger, and steers the ship toward its target lane. ProcessTouch follows one
 * finger: starting a touch holds the weapon trigger, each drag past sensitivity fires a swipe, and
 * release may add a tap shot. Steering runs after FlightStart and pauses while the ship is
 * disabled.
 */
using UnityEngine;

public class TouchControls : MonoBehaviour {

	private Vector3 target;
	private int targetLane;
	private int previousLane;

	private const float FAKE_TOUCH = -1;
	private float touchId;
	private bool touchHeld;
	private Vector2 touchStart;
	private Vector2 touchDelta = new Vector2();
	private bool gestureActive;
	private bool gestureComplete;
	private Vector2 gestureStart;
	private Vector2 gestureDelta = new Vector2();

	private Vector2 frameDelta = new Vector2();
	private Vector2 lastFrame = new Vector2();

	public float maneuverability = 0.4f;
	public float lookAhead = 8;
	public float turnSpeed = 180;
	public float sensitivity = 1;
	public float tapTime = 0.1f;

	public AudioClip leftSound;
	public AudioClip rightSound;
	public AudioClip rollSound;

	private float sensitivitySqr;
	private float touchStartTime;
	private bool disabled = true;

	public GameCamera gameCamera;

	public static bool forceLane;
	public static int forcedLane;
	public static bool swipeEnabled = true;

	//Debug
	public static string debugString = string.Empty;

	// Use this for initialization
	void Start () {
		targetLane = 0;
		previousLane = targetLane;
		target = Vector3.zero;
		transform.localPosition = target;
		sensitivitySqr = sensitivity*sensitivity;
		// Swipes stay off until something such as LockControlsAction sets swipeEnabled.
		swipeEnabled = false; //Off during preflight until the game really starts
	}
	
	// Update is called once per frame
	void Update () {

		//Fake a touch with mouse for debug
		if(Input.GetMouseButtonDown(0)) {
			ProcessTouch(FAKE_TOUCH, Input.mousePosition, Phase.start);
		} else if(Input.GetMouseButtonUp(0)) {
			ProcessTouch(FAKE_TOUCH, Input.mousePosition, Phase.end);
		} else if(Input.GetMouseButton(0)) {
			ProcessTouch(FAKE_TOUCH, Input.mousePosition, Phase.update);
		}

		//Process trouch events
		for(int i =0; i < Input.touches.Length ; i++) {
			Touch t = Input.touches[i];
			// Stationary touches are not forwarded, so a finger held still neither updates nor
			// ends a gesture.
			if(t.phase == TouchPhase.Began) {
				ProcessTouch(t.fingerId, t.position, Phase.start);
			} else if(t.phase == TouchPhase.Moved) {
				ProcessTouch(t.fingerId, t.position, Phase.update);
			} else if(t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) {
				ProcessTouch(t.fingerId, t.position, Phase.end);
			}
		}

		//Do Movements
		if(!disabled) {
			target = getLanes().LanePosition(targetLane, 0);
			transform.localPosition = Vector3.MoveTowards(transform.localPosition, target, maneuverability*GameState.speed*Time.deltaTime);

			Vector3 lookTarget = (target - transform.localPosition) + new Vector3(0,0,1)*lookAhead;
			// Quartering the sideways component keeps the nose pointed mostly ahead while changing
			// lanes.
			lookTarget.x *= 0.25f;

			Vector3 upAxis = Vector3.up;
			// Leaning the up axis by the remaining sideways offset banks the ship into the lane
			// change, levelling out as it arrives.
			upAxis.x = 1*(target.x-transform.localPosition.x);
			Quaternion wantedRotation = Quaternion.LookRotation(lookTarget, upAxis);
			transform.localRotation = Quaternion.RotateTowards(transform.localRotation, wantedRotation, turnSpeed * Time.deltaTime);
		}
	}

	LaneLayout getLanes() {
		return GameSceneController.find().player.getLanes();
	}

	public int getCurrentLane() {
		return targetLane;
	}

	void ProcessTouch(float id, Vector2 position, Phase phase) {
		position = UIUtils.NormalizeTouchPosition(position);

		//Track the difference of the touch between frames
		frameDelta = position - lastFrame;
		lastFrame = position;

		//Do what you do with this guy
		if(!gestureActive && phase == Phase.start) {
			touchId = id;
			StartTouch(position);
		}

		//Calcualte various distances
		touchDelta = position - touchStart;
		// Because StartTouch sets touchHeld, the start call also opens the gesture, so the first
		// gesture begins at the touch point.
		if(touchHeld && id == touchId) {
			if(!gestureActive) {
				StartGesture(position);
			}
			gestureDelta = position - gestureStart;

			//Check for gesture
			if(gestureActive) {
				// Comparing squared lengths avoids a square root: with sensitivity 1, a move of
				// 0.8 by 0.6 has a square of 1 and fires.
				if(gestureDelta.sqrMagnitude >= sensitivitySqr) {
					DoGesture(position);
				}
			}

		}

		//Release the touch
		if(touchHeld && id == touchId && phase == Phase.end) {
			EndGesture(position);
			ReleaseTouch(position);
		}

		debugLog(phase);
	}

	void StartTouch(Vector2 position) {
		GameSceneController.find().player.weapon.holdTrigger();
		touchHeld = true;
		touchStartTime = Time.realtimeSinceStartup;
		touchStart = position;
		gestureComplete = false;
	}

	void StartGesture(Vector2 position) {
		gestureActive = true;
		gestureStart = position;
	}

	void DoGesture(Vector2 position) {
		//Find the speicifc angle of the gesture
		float theta = Mathf.Atan2(gestureDelta.y, gestureDelta.x);
		Swipe(theta);

		//Gesture with feed forward
		gestureComplete = true;
		gestureActive = false;
	}

	void EndGesture(Vector2 position) {
		gestureActive = false;
	}

	void ReleaseTouch(Vector2 position) {
		touchHeld = false;
		if((touchStartTime + tapTime) > Time.realtimeSinceStartup && !gestureComplete) {
			Tap(position);
		}
		GameSceneController.find().player.weapon.releaseTrigger();
	}

	void Tap(Vector2 position) {
		// EndGesture has already cleared gestureActive, so this check depends only on
		// gestureComplete.
		if(!gestureActive && !gestureComplete) {
			GameSceneController.find().player.weapon.singleShot();
		}
	}

	void Swipe(float theta) {
		if(swipeEnabled) {
			bool swipeDone = false;

			//Special case
			if(!gestureComplete && Mathf.Abs(theta - Mathf.PI/2) < Mathf.PI/8) {
				GameSceneController.find().player.movement.doABarrelRoll();
				GameAudio.playEffect(rollSound);
				swipeDone = true;
				previousLane = targetLane;
			} else  {
				//Normal lane based logic
				int newLane = getLanes().GetLaneInDirection(theta, targetLane);

				// Under forceLane only forcedLane is accepted; a later gesture in the same touch
				// is accepted only when it returns to previousLane, so a drag can reverse its own
				// lane change but not chain moves.
				bool legal = !forceLane || newLane == forcedLane;
				legal = legal && (!gestureComplete || newLane == previousLane);

				if(legal) {
					previousLane = targetLane;
					targetLane = newLane;

					//Target the middle
					target = getLanes().LanePosition(targetLane, 0);

					//Play some sounds
					if(targetLane != previousLane) {
						// A non-negative cosine, for swipes from -90 to 90 degrees, plays
						// rightSound.
						if(Mathf.Cos(theta) >= 0) {
							GameAudio.playEffect(rightSound);
						} else {
							GameAudio.playEffect(leftSound);
						}
					}

					//Gameplay camera moves
					if(gameCamera != null) {
						gameCamera.setMoveTarget(target, transform.localPosition, maneuverability*GameState.speed);
					}
				}
			}
		}
	}

	//Debug Helpers
	private enum Phase {start, update, end};
	void debugLog(Phase phase) {
		debugString = "Touch Data\nPhase: "+ phase +"\nDuration: "+ (Time.realtimeSinceStartup- touchStartTime) +"\nDistance: "+touchDelta.magnitude;
	}

	//Events
	void ShipDisabled() {
		disabled = true;
	}

	void ShipRestored() {
		disabled = false;
	}

	void FlightStart() {
		disabled = false;
	}
}
