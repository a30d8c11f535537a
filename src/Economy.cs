/// <summary>
/// Checks only test affordability; the spend and add calls change the player and report to
/// Track.
/// </summary>
public class Economy
{
	public static bool checkCredits(Player player, int amount)
	{
		return player.getCredits() >= amount;
	}

	public static bool checkPremium(Player player, int amount)
	{
		return player.getPremium() >= amount;
	}

	public static bool impulseCheckCredits(Player player, int amount)
	{
		// Impulse checks give the same answer as the plain checks.
		return checkCredits(player, amount);
	}

	public static bool impulseCheckPremium(Player player, int amount)
	{
		return checkPremium(player, amount);
	}

	public static bool spendCredits(Player player, int amount, string type, string purchase)
	{
		// Player.spendCredits refuses negative or unaffordable amounts and leaves the balance
		// unchanged; only a completed spend is reported, and only when Track.instance exists.
		if (!player.spendCredits(amount)) {
			return false;
		}
		if (Track.instance != null) {
			Track.instance.spendCoins(amount, type, purchase);
		}
		return true;
	}

	public static bool spendPremium(Player player, int amount, string type, string purchase)
	{
		// Same order as spendCredits, for premium currency.
		if (!player.spendPremium(amount)) {
			return false;
		}
		if (Track.instance != null) {
			Track.instance.spendPremium(amount, type, purchase);
		}
		return true;
	}

	public static void addCredits(Player player, int amount, string source, string package)
	{
		// The amount is added as given, with no sign check, before it is reported.
		player.addCredits(amount);
		if (Track.instance != null) {
			Track.instance.addCoins(amount, source, package);
		}
	}

	public static void addPremium(Player player, int amount, string source, string package)
	{
		player.addPremium(amount);
		if (Track.instance != null) {
			Track.instance.addPremium(amount, source, package);
		}
	}
}
