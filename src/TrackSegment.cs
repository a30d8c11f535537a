using UnityEngine;

/// <summary>
/// One piece of track: the spline the ship follows while it flies this segment.
/// </summary>
public class TrackSegment : MonoBehaviour {

	public Spline path;

	public Spline getPath() {
		return path;
	}
}
