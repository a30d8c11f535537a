// Stand-in for NGUI: a drag handle that points at its scroll view.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour {
	public UIScrollView scrollView;
}
