// Stand-in for NGUI: a panel; only its transform is used.
using UnityEngine;

public class UIPanel : MonoBehaviour {
}
