using UnityEngine;

public class MatchRotation : MonoBehaviour {
	public Transform target;
	public bool useLocalRotation;
	public bool inverse;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// With no target, this object's rotation stays unchanged.
		if (target!=null) {
			Quaternion  to = target.rotation;
			if (inverse) {
				to=Quaternion.Inverse(to);
			}
			// The source is always the target's world rotation; this flag only picks whether it is
			// written locally.
			if (useLocalRotation) {
				transform.localRotation=to;
			} else {
				transform.rotation=to;
			}
		}
	}
}
