// Stand-in for NGUI: remembers which child was centred and moves its own panel so that child sits at the panel's origin.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour {
	private GameObject mCenteredObject;

	public GameObject centeredObject {
		get { return mCenteredObject; }
	}

	public void CenterOn (Transform target) {
		mCenteredObject = target != null ? target.gameObject : null;
		if (target != null && GetComponent<UIPanel>() != null) {
			transform.localPosition = new Vector3(-target.localPosition.x, -target.localPosition.y, transform.localPosition.z);
		}
	}
}
