using UnityEngine;

/// <summary>
/// Shows the tunnel while the ship is in hyperspace.
/// </summary>
public class HyperspaceTunnel : MonoBehaviour {

	public static bool inHyperspace;

	public GameObject tunnel;

	// Update is called once per frame
	void Update () {
		tunnel.SetActive(inHyperspace);
	}
}
