using UnityEngine;

/// <summary>
/// The crates the ship carries this flight, up to GameState.maxCargo; delivered for cargoValue each.
/// </summary>
public static class CargoHolder {

	private static int held;

	public static bool take() {
		if(held < GameState.maxCargo) {
			held++;
			return true;
		}
		return false;
	}

	public static void deliverAll() {
		if(held > 0) {
			Debug.Log("Delivered " + held + " cargo");
			GameState.addCoins(held * (int)GameState.cargoValue);
			GameState.addToCounter(CounterJob.Type.deliver_cargo, held);
			held = 0;
		}
	}

	public static void reset() {
		held = 0;
	}
}
