/// <summary>
/// Contract for an analytics client that records flights, currency flows, jobs, tutorials, menus,
/// logins, ship purchases and upgrades, store stages and errors.
/// </summary>
public interface IAnalyticsClient {
	/// <summary>
	/// ResultsScreen passes the banked coins as coins and GameState.getCoins() as coinsBase.
	/// </summary>
	void flightComplete(int score, int coins, int coinsBase, int sector, int distance);
	void flightEnd();
	void spendCoins(int amount, string packageType, string purchase);
	void spendPremium(int amount, string packageType, string purchase);
	void addPremium(int amount, string source, string package);
	void addCoins(int amount, string source, string package);
	void jobComplete(string jobId, string result);
	void flightStart(string tutorial);
	void tutorialComplete(string tutorial);
	void visitMenu(string menuName);
	void socialLogin(string service);
	void buyShip(string ship);
	void upgradeShip(string ship, string stat, string level);
	void purchase(string stage, string package);
	void errorLog(string error);
}
