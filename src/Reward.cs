/// <summary>
/// The "credit_doubler" store unlock multiplies a flight's credits by the premiumCreditMultiplier
/// constant.
/// </summary>
public class Reward
{
	public const string CREDIT_DOUBLER = "credit_doubler";

	public static float getPremiumCreditMultiplier(Player player)
	{
		return player.checkUnlock(CREDIT_DOUBLER) ? Constants.getFloat("premiumCreditMultiplier") : 1;
	}
}
