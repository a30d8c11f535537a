using UnityEngine;

/// <summary>
/// Offers a continue for premium currency; the buttons send accept or decline. Declines by itself
/// after timeout seconds (0 = waits).
/// </summary>
public class ContinueDialog : GenericDialog {

	public UILabel costLabel;
	public float timeout = 10f;

	private bool answered;

	public static bool canContinue() {
		return Economy.checkPremium(Player.getCurrent(), GameState.getContinueCost());
	}

	void Start () {
		if(costLabel != null) {
			costLabel.text = GameState.getContinueCost().ToString();
		}
	}

	void Update () {
		if(timeout > 0f && !answered) {
			timeout -= Time.deltaTime;
			if(timeout <= 0f) {
				decline();
			}
		}
	}

	public void accept() {
		if(answered) {
			return;
		}
		answered = true;
		if(GameState.doContinue()) {
			GameSceneController.find().doContinue();
		}
		else {
			GameSceneController.find().endGame();
		}
		close();
	}

	public void decline() {
		if(answered) {
			return;
		}
		answered = true;
		GameSceneController.find().endGame();
		close();
	}
}
