/*
 * Each frame, places and orients this object on the player's spline a fixed distance ahead of the
 * player's position along it. It does nothing while the player or its path is missing.
 */
using UnityEngine;

public class Guide : MonoBehaviour
{
	public PathFollower player;
	public float distance = 50f;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (player != null)
		{
			float playerDistance = player.getDistance();

			if (player.path != null)
			{
				float splineParam = player.path.ConvertDistanceToNormalizedParameter(distance + playerDistance);
				transform.position = player.path.GetPositionOnSpline(splineParam);
				transform.rotation = player.path.GetOrientationOnSpline(splineParam);
			}
		}
	}
}
