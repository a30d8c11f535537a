/*
 * Three xUnit tests boot the game, drive it with TestGame.run script commands, and check player
 * state, UI objects read through Program.show, and log text. One test checks that an unapproved
 * store purchase stays pending for a few frames, then fails and grants nothing. Another approves
 * the next purchase and checks the promotion's rewards and their UI effects. The last checks the
 * store grid's order, owned state and prices.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StoreTests
{
	static Player player()
	{
		return Player.getCurrent();
	}

	[Fact]
	public void BuyingFromTheStoreGetsTheUnpaidAnswerAndGrantsNothing()
	{
		TestGame.boot();
		TestGame.log();
		TestGame.run("click 201credits_small/Buy", "frames 3");
		// Three frames after the click the purchase is still pending, so Waiting is shown and no
		// failure has been logged yet.
		Assert.Equal("Waiting: active", Program.show("Waiting"));
		string log = TestGame.log();
		Assert.DoesNotContain("Transaction Failed", log);
		// Fifteen more frames let the failure arrive, and its log text is appended to what was
		// already gathered.
		TestGame.run("frames 15");
		log += TestGame.log();
		Assert.Contains("purchase_attempt", log);
		Assert.Contains("IOSMessage Error: Transaction Failed", log);
		Assert.Contains("purchase_failed", log);
		Assert.Equal(500, player().getCredits());
		Assert.Empty(player().purchases);
		Assert.Equal("Waiting: not active", Program.show("Waiting"));
	}

	[Fact]
	public void APaidPromotionRewardsDisablesAdsAndOpensThePaintPanelOnce()
	{
		TestGame.boot();
		Assert.Equal("NoAdsOffer: active", Program.show("NoAdsOffer"));
		// Approval is set before the click, so the promotion purchase succeeds.
		InAppPurchaseManager.instance.approveNextPurchase();
		TestGame.run("click 000promotion", "frames 20");
		Assert.Equal(5500, player().getCredits());
		Assert.Equal(30, player().getPremium());
		Assert.Contains("no_ads", player().purchases);
		Assert.True(AdManager.instance.isPurchaseDisabled());
		Assert.Equal("CreditsLabel: 5500", Program.show("CreditsLabel"));
		Assert.Equal("NoAdsOffer: not active", Program.show("NoAdsOffer"));
		// Exactly one ShipsMenu may exist, so opening the paint panel must not create a second
		// menu.
		Assert.Single(System.Array.FindAll(Object.FindObjectsOfType<Menu>(), m => m.menuName == "ShipsMenu"));
		Assert.Equal("PaintView: active", Program.show("PaintView"));
		Assert.Equal("StarterOffer: not active", Program.show("StarterOffer"));
		Assert.Contains("Dialog ThanksDialog(Clone)", TestGame.log());
	}

	[Fact]
	public void TheStoreListsShownItemsByCategoryWithTheStorePrices()
	{
		TestGame.boot();
		// The purchase is recorded before MainMenu reloads, so the store is built with
		// credit_doubler already owned, and two frames let it finish building.
		player().purchases.Add("credit_doubler");
		Application.LoadLevel("MainMenu");
		Engine.Frames(2);
		List<string> listed = new List<string>();
		foreach (Transform t in GameObject.Find("StoreGrid").transform) {
			listed.Add(t.name);
		}
		// Names carry a three-digit prefix whose first digit groups a category, and x00 entries
		// such as "200Buy Credits" act as headers.
		Assert.Equal(new[] { "000promotion", "001promotion", "101credit_doubler", "200Buy Credits", "201credits_small", "202credits_large", "300Buy Crystals", "301premium_small", "302premium_large" }, listed);
		Assert.Equal("101credit_doubler/Purchased: active", Program.show("101credit_doubler/Purchased"));
		Assert.Equal("101credit_doubler/Buy: not active", Program.show("101credit_doubler/Buy"));
		Assert.Equal("301premium_small/Buy/Price: $1.99", Program.show("301premium_small/Buy/Price"));
		Assert.Equal("201credits_small/Buy/Price: $0.99", Program.show("201credits_small/Buy/Price"));
	}
}
