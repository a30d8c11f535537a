using UnityEngine;

/// <summary>
/// Marks an object the ship flies through unharmed, such as a sandbox gate.
/// </summary>
public class NoDamage : MonoBehaviour {

}
