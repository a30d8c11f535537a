/// <summary>
/// Contract for a second leaderboard that receives score and distance.
/// </summary>
public interface ISecondaryLeaderboard {
	void logScore(int amount);
	void logDistance(int amount);
}
