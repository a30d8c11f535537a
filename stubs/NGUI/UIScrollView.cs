// Stand-in for NGUI: a scroll view; only referenced by drag handles.
using UnityEngine;

public class UIScrollView : MonoBehaviour {
}
