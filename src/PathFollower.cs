using UnityEngine;

/// <summary>
/// Moves its object along a spline at speed while the flight runs, facing along the path, and sends
/// PathComplete once at the path's end.
/// </summary>
public class PathFollower : MonoBehaviour {

	public float speed;
	public Spline path;
	public TrackSegment masterPath;

	private float distance;
	private bool completeSent;

	// Update is called once per frame
	void Update () {
		if(path != null) {
			bool moving = isMoving();
			if(moving) {
				distance += speed * Time.deltaTime;
			}

			// Before the flight starts the object waits at its place on the path.
			float length = path.ConvertNormalizedParameterToDistance(1f);
			float t = path.ConvertDistanceToNormalizedParameter(Mathf.Min(distance, length));
			transform.position = path.GetPositionOnSpline(t);
			transform.rotation = path.GetOrientationOnSpline(t);

			if(moving && distance >= length && !completeSent) {
				completeSent = true;
				SendMessage("PathComplete", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	public void setPath(Spline newPath) {
		path = newPath;
		distance = 0;
		completeSent = false;
	}

	public float getDistance() {
		return distance;
	}

	public bool isMoving() {
		return !GameState.preflight && GameState.alive && path != null;
	}

	public void rewind(float amount) {
		distance = Mathf.Max(distance - amount, 0);
	}
}
