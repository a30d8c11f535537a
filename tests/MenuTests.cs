/*
 * Checks the hangar menu: buying, selecting and upgrading ships, buying and applying paint, stat
 * upgrade costs and the fleet bonus. openHangar boots, loads ShipsMenu, waits 5 frames for it to
 * build and then runs the given commands. hangarModel returns the name of the renderer under the
 * CurrentShip on display. Player data is read through Player.getCurrent(), and ships and colours
 * are looked up with Spaceship.get and ShipColor.get.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MenuTests
{
	static Player player()
	{
		return Player.getCurrent();
	}

	static void openHangar(params string[] commands)
	{
		TestGame.boot();
		TestGame.run("load ShipsMenu", "frames 5");
		TestGame.run(commands);
	}

	static string hangarModel()
	{
		return Object.FindObjectOfType<CurrentShip>().GetComponentInChildren<Renderer>().name;
	}

	[Fact]
	public void TheHangarBuysSelectsAndUpgradesAShip()
	{
		// nextPanel centres the hauler. With only 500 credits, clicking ShipSelect does not buy
		// the 2500 ship.
		openHangar("send Carousel nextPanel", "frames 1", "click ShipSelect", "frames 1");
		Assert.Equal("ShipName: Hauler", Program.show("ShipName"));
		Assert.Equal("ShipCost: 2500", Program.show("ShipCost"));
		SlidingShipDisplay display = Object.FindObjectOfType<SlidingShipDisplay>();
		Assert.Equal(3, display.transform.childCount);
		// The display's x is compared to 5 at three decimal places.
		Assert.Equal(5f, display.transform.localPosition.x, 3);
		Assert.False(player().hasShip("hauler"));
		Assert.Equal(500, player().getCredits());
		// 3100 − 2500 for the ship leaves 600, so ending at 400 means the first cargo upgrade cost
		// 200. The next cargo level is then shown at 400.
		player().addCredits(2600);
		TestGame.run("click ShipSelect", "frames 1", "click UpgradeCargo", "frames 1");
		Assert.Equal("hauler", player().getSelectedShip());
		Assert.Equal(400, player().getCredits());
		Assert.Equal(1, Spaceship.get("hauler").playerStatLevel(player(), Spaceship.StatType.Cargo));
		Assert.True(player().hasCompletedTutorial("upgrade"));
		Assert.Equal("Hauler(Clone)", hangarModel());
		Assert.Equal("ShipInUse: active", Program.show("ShipInUse"));
		Assert.Equal("UpgradeCargoCost: 400", Program.show("UpgradeCargoCost"));
		Assert.Equal("Crew2: active", Program.show("Crew2"));
	}

	[Fact]
	public void PaintIsBoughtWithPremiumAndAppliedOnlyToOwnedShips()
	{
		// Only red ends up owned, so of the two BuyColor clicks only the first (colour 1) goes
		// through, costing 5 premium.
		openHangar("click PaintButton", "frames 1", "click color_1", "frames 1");
		Assert.Equal("BuyColorCost: 5", Program.show("BuyColorCost"));
		TestGame.run("click BuyColor", "frames 1", "click color_3", "frames 1", "click BuyColor", "frames 1");
		Spaceship scout = Spaceship.get("scout");
		Assert.Equal(5, player().getPremium());
		Assert.Equal("red", scout.getPrimaryColor(player()));
		Color red = ShipColor.get("red").toColor();
		Assert.Equal(red, Object.FindObjectOfType<ShipCarousel>().currentShipModel().GetComponent<Renderer>().materials[0].color);
		// After the carousel moves to the unowned hauler, picking a colour applies nothing. The
		// hauler stays at default and BuyColor is hidden.
		TestGame.run("click SecondaryTab", "click color_0", "send Carousel nextPanel", "frames 1", "click color_1", "frames 1");
		Assert.Equal(red, Object.FindObjectOfType<CurrentShip>().GetComponentInChildren<Renderer>().materials[0].color);
		Assert.Equal("default", scout.getSecondaryColor(player()));
		Assert.Equal("default", Spaceship.get("hauler").getPrimaryColor(player()));
		Assert.Equal("BuyColor: not active", Program.show("BuyColor"));
		Assert.Equal(new List<string> { "red" }, player().colors);
	}

	[Fact]
	public void TheStatsPanelShownAgainActsOnTheCentredShip()
	{
		openHangar();
		player().addShip("hauler");
		player().addCredits(1000);
		// The upgrade lands on the hauler centred by nextPanel, not on the scout the panel was
		// first opened for.
		TestGame.run("click PaintButton", "send Carousel nextPanel", "frames 1", "click StatsButton", "click UpgradeHull", "frames 1");
		Assert.Equal(1, Spaceship.get("hauler").playerStatLevel(player(), Spaceship.StatType.Hull));
		Assert.Equal(0, Spaceship.get("scout").playerStatLevel(player(), Spaceship.StatType.Hull));
	}

	[Fact]
	public void AppliedPaintReachesTheHangarAndFlightShips()
	{
		openHangar();
		TestGame.run("click PaintButton", "click color_1", "frames 1", "click BuyColor", "frames 1");
		Color red = ShipColor.get("red").toColor();
		foreach (CurrentShip ship in Object.FindObjectsOfType<CurrentShip>()) {
			Assert.Equal(red, ship.GetComponentInChildren<Renderer>().materials[0].color);
		}
		// The test expects exactly two CurrentShip objects, and both show the bought red.
		Assert.Equal(2, Object.FindObjectsOfType<CurrentShip>().Length);
	}

	[Fact]
	public void ColoursAreOwnedWhenFreeOrBoughtAndDefaultIsTheShipsOwn()
	{
		TestGame.boot();
		Spaceship hauler = Spaceship.get("hauler");
		Assert.True(ShipColor.get("default").playerHasPurchased(player()));
		Assert.False(ShipColor.get("blue").playerHasPurchased(player()));
		// Buying blue twice charges only once, and gold is not bought, so premium ends at 5 and
		// only blue is owned.
		ShipColor.get("blue").playerPurchase(player());
		ShipColor.get("blue").playerPurchase(player());
		ShipColor.get("gold").playerPurchase(player());
		Assert.Equal(5, player().getPremium());
		Assert.Equal(new List<string> { "blue" }, player().colors);
		// "default" counts as owned and resolves to the ship's own default colour.
		Assert.Equal(hauler.getDefaultPrimaryColor(), ShipPainter.getPrimaryColor(player(), hauler));
		hauler.setSecondaryColor(player(), ShipColor.get("blue"));
		Assert.Equal(ShipColor.get("blue").toColor(), ShipPainter.getSecondaryColor(player(), hauler));
	}

	/// <summary>
	/// For each level i the stat total is baseStat + i and the credit drop is costs[i]. One extra
	/// call past the maximum costs nothing and changes nothing.
	/// </summary>
	[Theory]
	[InlineData("scout", Spaceship.StatType.Cargo, 1, new[] { 100, 200 })]
	[InlineData("striker", Spaceship.StatType.Hull, 2, new[] { 400, 800, 1200 })]
	public void UpgradesCostEachLevelInTurnUpToTheMax(string id, Spaceship.StatType stat, int baseStat, int[] costs)
	{
		TestGame.boot();
		Spaceship ship = Spaceship.get(id);
		player().addShip(id);
		// Tops the balance up to exactly 5000, whatever the player started with.
		player().addCredits(5000 - player().getCredits());
		for (int i = 0; i <= costs.Length; i++) {
			Assert.Equal(baseStat + i, ship.playerStatTotal(player(), stat));
			int before = player().getCredits();
			ship.playerUpgradeStat(player(), stat);
			Assert.Equal(i < costs.Length ? costs[i] : 0, before - player().getCredits());
		}
		Assert.Equal(costs.Length, ship.statMaxLevel(stat));
		Assert.Equal(costs.Length, ship.playerStatLevel(player(), stat));
	}

	[Fact]
	public void MaxingEveryStatOfAShipEarnsTheFleetBonusForEveryShip()
	{
		openHangar();
		// The scout is set one cargo level short of its maximum, so a single upgrade maxes every
		// stat.
		player().setStatLevel("scout", Spaceship.StatType.Hull, 2);
		player().setStatLevel("scout", Spaceship.StatType.Damage, 2);
		player().setStatLevel("scout", Spaceship.StatType.Cargo, 1);
		player().addCredits(200);
		// Discards the log so far, so the dialog check sees only what follows.
		TestGame.log();
		TestGame.run("send Carousel nextPanel", "send Carousel previousPanel", "frames 1", "click UpgradeCargo", "frames 1");
		Assert.Contains("Dialog FleetBonusDialog(Clone)", TestGame.log());
		Assert.Equal("FleetBonusShip: Scout", Program.show("FleetBonusShip"));
		Assert.Equal("CargoMaxed: active", Program.show("CargoMaxed"));
		Assert.Equal("UpgradeCargo: not active", Program.show("UpgradeCargo"));
		player().addShip("hauler");
		player().setSelectedShip("hauler");
		GameState.reset();
		// The hauler is selected with no upgrades of its own. After reset, the test expects a max
		// health of 5, written as 3 + 1 + 1 so that it includes the bonus the scout earned for
		// every ship.
		Assert.Equal(3 + 1 + 1, GameState.maxHealth);
	}
}
