using System.Collections.Generic;
using UnityEngine;

// Class for defining a ship's movement area and its subdivisions.
// 
// Defines an arguable number of discrete 2d points in a list. Each point 
// represents a lane and can be accessed by its value in the array of points
// index. Lanes can store various bits of information about movement 
// directions, but no movement is enforced here.
public class LaneLayout : MonoBehaviour {

    /// <summary>
    /// Lane positions are measured from the centre; a zero vector is the centre lane.
    /// </summary>
    public Vector3[] lanes;
    /// <summary>
    /// Each vector holds a pair of lane indices, read in both directions. Components are truncated
    /// to int.
    /// </summary>
    public Vector2[] adjacencies;
    /// <summary>
    /// rotation[i] is the lane that lane i becomes after one rotation step.
    /// </summary>
    public int[] rotation;
    public int defaultLane;

    void Awake() { }

    void Start() { }


    void Update() { }


    public int GetLaneCount() { return this.lanes.Length; }

    public int GetDefaultLane() { return defaultLane; }

    /// <summary>
    /// The upper bound is exclusive, so any valid index can be returned.
    /// </summary>
    public int GetRandomLane() { return Random.Range(0, this.lanes.Length); }


    /// <summary>
    /// Picks the adjacent lane, or the current one, whose direction from the centre is closest to
    /// theta in radians. A centre-lane candidate counts as pointing opposite the current lane, and
    /// a centre starting lane is not itself a candidate.
    /// </summary>
    public int GetLaneInDirection(float theta, int fromLane) {
        Vector3 farthestPoint = lanes[fromLane];

        List<int> adjacent = this.getAdjacentLanes(fromLane);
        if(farthestPoint != Vector3.zero) {
            adjacent.Add(fromLane);
        }
        
        int bestLane = fromLane;
        // The comparison is strict against PI, so a candidate exactly opposite is never chosen.
        // With no closer candidate the lane is unchanged.
        float leastDelta = Mathf.PI;

        Vector3 pos;
        foreach(int lane in adjacent) {
            pos = this.lanes[lane];

            if(pos == Vector3.zero) {
                pos = -1 * (farthestPoint);
            }

            float laneAngle = Mathf.Atan2(pos.y, pos.x);
            float delta = this.deltaAngle(theta, laneAngle);

            if(delta < leastDelta) {
                leastDelta = delta;
                bestLane = lane;
            }
        }

        return bestLane;
    }

    public Vector3 LanePosition(int laneNum, float extraSpace = 0) {
        // An index past the end falls back to lane 0; a negative index throws.
        Vector3 position = this.lanes[0];
        if (laneNum < this.lanes.Length)
        {
            position = this.lanes[laneNum];
        }

        float magnitude = Vector3.Magnitude(position);
        Vector3 direction = Vector3.Normalize(position);

        // extraSpace pushes the position outward along the lane direction: (3,4,0) with 1 gives
        // (3.6,4.8,0). A zero lane normalizes to zero and stays at the origin.
        return((magnitude + extraSpace) * direction);
    }

    public bool hasLane(int laneNum)
    {
        return(laneNum >= 0 && laneNum < this.lanes.Length);
    }

    //Returns a list of the ints of all adjacent lanes
    public List<int> getAdjacentLanes(int laneNum)
    {
        List<int> validLanes = new List<int>();
        foreach(Vector2 v in this.adjacencies)
        {
            if (laneNum == (int)v.x)
            {
                validLanes.Add((int) v.y);
            }
            else if (laneNum == (int)v.y)
            {
                validLanes.Add((int) v.x);
            }
        }
        return(validLanes);
    }

    //Get all possible lanes
    public List<int> getAllLanes()
    {
        List<int> validLanes = new List<int>();
        for(int i = 0; i < this.lanes.Length; i++) {
            validLanes.Add(i);
        }
        return(validLanes);
    }

    // Rotate a lane a number of times
    public int rotateBy(int laneNum, int amount)
    {
        // An amount of zero or less returns the lane unchanged.
        for(int i = 0; i < amount; i += 1) {
            laneNum = this.rotation[laneNum];
        }
        return(laneNum);
    }

    private float deltaAngle(float angle1, float angle2) {

        float delta = Mathf.Abs(angle2 - angle1);

        // Folds the difference into the range 0..PI.
        while( delta > Mathf.PI) {
            delta = Mathf.Abs(delta - (2 * Mathf.PI));
        }
        return(delta);
    }

}
