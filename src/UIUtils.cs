using UnityEngine;

public class UIUtils {

	/// <summary>
	/// Measures a screen position in screen heights, so a swipe measures the same at any resolution.
	/// </summary>
	public static Vector2 NormalizeTouchPosition(Vector2 position) {
		return new Vector2(position.x / Screen.height, position.y / Screen.height);
	}
}
