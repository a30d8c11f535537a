// Stand-in for the Spline component: a polyline through its child transforms, in child order.
using System.Collections.Generic;
using UnityEngine;

public class Spline : MonoBehaviour {
	/// <summary>Total length of the polyline, in world units.</summary>
	public float Length {
		get {
			List<Vector3> points = getPoints();
			float length = 0;
			for (int i = 1; i < points.Count; i++) {
				length += Vector3.Distance(points[i - 1], points[i]);
			}
			return length;
		}
	}

	public float ConvertDistanceToNormalizedParameter (float distance) {
		float length = Length;
		return length > 0 ? distance / length : 0;
	}

	public float ConvertNormalizedParameterToDistance (float t) {
		return t * Length;
	}

	/// <summary>The point at t; beyond the ends it continues along the first or last segment.</summary>
	public Vector3 GetPositionOnSpline (float t) {
		List<Vector3> points = getPoints();
		if (points.Count == 0) {
			return transform.position;
		}
		if (points.Count == 1) {
			return points[0];
		}
		int segment;
		float along;
		locate(points, t, out segment, out along);
		Vector3 a = points[segment];
		Vector3 b = points[segment + 1];
		float segmentLength = Vector3.Distance(a, b);
		if (segmentLength <= 0) {
			return a;
		}
		return a + (b - a) * (along / segmentLength);
	}

	/// <summary>Looks along the segment at t, with world up as up.</summary>
	public Quaternion GetOrientationOnSpline (float t) {
		List<Vector3> points = getPoints();
		if (points.Count < 2) {
			return Quaternion.identity;
		}
		int segment;
		float along;
		locate(points, t, out segment, out along);
		Vector3 tangent = points[segment + 1] - points[segment];
		if (tangent == Vector3.zero) {
			return Quaternion.identity;
		}
		return Quaternion.LookRotation(tangent, Vector3.up);
	}

	// The segment holding distance t*length (clamped to the first and last segment) and the distance along it, which may be negative or past its end.
	private void locate (List<Vector3> points, float t, out int segment, out float along) {
		float length = 0;
		for (int i = 1; i < points.Count; i++) {
			length += Vector3.Distance(points[i - 1], points[i]);
		}
		float distance = t * length;
		float start = 0;
		int last = points.Count - 2;
		for (int i = 0; i <= last; i++) {
			float segmentLength = Vector3.Distance(points[i], points[i + 1]);
			if (i == last || (distance < start + segmentLength && segmentLength > 0)) {
				segment = i;
				along = distance - start;
				return;
			}
			start += segmentLength;
		}
		segment = last;
		along = distance - start;
	}

	private List<Vector3> getPoints () {
		List<Vector3> points = new List<Vector3>();
		foreach (Transform child in transform) {
			points.Add(child.position);
		}
		return points;
	}
}
