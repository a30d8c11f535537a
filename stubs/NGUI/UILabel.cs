// Stand-in for NGUI: a text label whose text is plain state.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = string.Empty;
}
