/*
 * Runs when the results scene starts: it credits the run's coins, records the score for the week
 * and the leaderboards, reports the flight, marks a finished tutorial and completes jobs, then
 * persists the user before filling the labels.
 */
using UnityEngine;

/// <summary>
/// The "ResultsScreen" scene: banks the finished run once, shows its figures, and a click goes back
/// to the loader.
/// </summary>
public class ResultsScreen : MonoBehaviour {

	public UILabel scoreLabel;
	public UILabel coinsLabel;
	public UILabel distanceLabel;

	void Start () {
		Player player = Player.getCurrent();

		int score = GameState.getScore();
		int coinsFinal = GameState.getCoinsFinal();
		int distance = (int)GameState.distance;

		// The banked figure is getCoinsFinal; getCoins goes to analytics only as the base value.
		Economy.addCredits(player, coinsFinal, "flight", "flight");
		player.recordScore(score);

		if (GlobalState.leaderboardManager != null) {
			GlobalState.leaderboardManager.logScore(score);
			GlobalState.leaderboardManager.logDistance(distance);
		}

		Track.instance.flightComplete(score, coinsFinal, GameState.getCoins(), GameState.sector, distance);
		Track.instance.flightEnd();

		if (GameState.tutorialComplete) {
			player.completeTutorial(GameState.tutorial);
		}

		Job.playerCompleteJobs(player);
		// Persisting last saves every change above together.
		User.getCurrent().persist();

		if (scoreLabel != null) {
			scoreLabel.text = score.ToString();
		}
		if (coinsLabel != null) {
			coinsLabel.text = coinsFinal.ToString();
		}
		if (distanceLabel != null) {
			distanceLabel.text = distance.ToString();
		}

		Debug.Log("Results: score " + score + ", coins " + coinsFinal + ", distance " + distance);
	}

	void OnClick () {
		Application.LoadLevel("GameLoad");
	}
}
