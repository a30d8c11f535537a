/*
 * A MonoBehaviour component that declares no members.
 */
using UnityEngine;

public class ObstacleScheduler : MonoBehaviour {

}
