/// <summary>
/// Contract for a store that loads, prices and buys SaleItems.
/// </summary>
public interface IStoreManager {
	void initialize();
	bool isLoaded();
	bool canBuy(SaleItem item);
	void buy(SaleItem item);
	string getCost(SaleItem item);
}
