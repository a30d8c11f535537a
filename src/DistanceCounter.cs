/*
 * While the path follower moves, this adds the meters travelled to the global distance and
 * converts them to whole score points at pointsPerMeter, carrying any fraction forward.
 */
using UnityEngine;

public class DistanceCounter : MonoBehaviour
{
	private PathFollower follower;
	private float accumulatedScore;

	public float pointsPerMeter = 1f;

	// Use this for initialization
	void Start ()
	{
		follower = GetComponent("PathFollower") as PathFollower;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (follower.isMoving())
		{
			GameState.distance += follower.speed * Time.deltaTime;

			accumulatedScore += (follower.speed * Time.deltaTime * pointsPerMeter);
			// For example, 0.7 and then 0.6 points over two frames awards 0 and then 1, leaving
			// 0.3 carried.
			int addScore = Mathf.FloorToInt(accumulatedScore);

			accumulatedScore -= addScore;
			GameState.addScore(addScore);
		}
	}
}
