/// <summary>
/// Contract for a client that unlocks a given Achievement.
/// </summary>
public interface IAchievementsClient {
	void unlockAchievement(Achievement cheevo);
}
