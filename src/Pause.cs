/*
 * Toggles pause on each click by setting Time.timeScale to 0 or 1 and hiding the sprite while
 * paused. The paused message is redisplayed every frame until unpausing clears it.
 */
using UnityEngine;

public class Pause : MonoBehaviour {
    public UISprite sprite;
    public bool paused;

    void Start() {
    }

    void Update() {
        if(paused) {
            Message.Display(Loc.t("hud_paused"));
        }
    }

	void OnClick() {
		paused = !paused;
		if(paused) {
			Time.timeScale = 0f;
			if(sprite) {
				sprite.enabled = false;
			}
		} else {
			Time.timeScale = 1f;
            Message.Clear();
			if(sprite) {
				sprite.enabled = true;
			}
		}
	}
}
