// Stand-in for NGUI: a sprite widget holding its colour and sprite name.
using UnityEngine;

public class UISprite : MonoBehaviour {
	public Color color = Color.white;
	public string spriteName = string.Empty;
}
