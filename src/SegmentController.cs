using UnityEngine;

/// <summary>
/// Hands out the track segments in order; after the last one the first comes round again.
/// </summary>
public class SegmentController : MonoBehaviour {

	public TrackSegment[] segments = new TrackSegment[0];

	private int current;

	// Use this for initialization
	void Start () {
		if(segments.Length > 0) {
			LoadFlight.segmentComplete = true;
		}
	}

	public TrackSegment getTravelingPath() {
		return segments[current];
	}

	public void CompletePath() {
		current = (current + 1) % segments.Length;
	}
}
