/*
 * Registers the menu scenes and builds each as a tree of components wired into one another's
 * fields. MainMenu combines the start button, social controls, credit labels and a store.
 * ShipsMenu connects a ship carousel to stat bars, a paint panel and a switcher that moves between
 * them. Templates for repeated entries and dialogs come from prefab, whose callback fills in the
 * new component before the template is returned. The store and the ships menu are moved far below
 * the origin once built.
 */
using System;
using UnityEngine;

public static class MenuScenes
{
	/// <summary>
	/// One ShipStatBar is built for each entry, in this order.
	/// </summary>
	static readonly Spaceship.StatType[] stats = { Spaceship.StatType.Hull, Spaceship.StatType.Damage, Spaceship.StatType.Cargo };

	public static void register()
	{
		Engine.RegisterScene("PromoBackdrop", () => new GameObject("PromoBackdrop").AddComponent<PromoBackdrop>());
		Engine.RegisterScene("MainMenu", () => {
			GameObject root = new GameObject("MainMenu");
			root.AddComponent<Menu>().menuName = "MainMenu";
			root.AddComponent<MenuCamera>();
			StartButton start = Scenes.child(root.transform, "StartButton").AddComponent<StartButton>();
			// The start button is given the whole menu root as the object to destroy.
			start.menuToDestroy = root;
			start.layout = 0;
			SocialScene.addButtons(root.transform);
			GameHUD hud = root.AddComponent<GameHUD>();
			hud.credits = Scenes.label(root.transform, "CreditsLabel");
			hud.premium = Scenes.label(root.transform, "PremiumLabel");
			addStore(root.transform);
		});
		Engine.RegisterScene("ShipsMenu", buildShipsMenu);
	}

	static T add<T>(Transform parent, string name) where T : Component
	{
		return Scenes.child(parent, name).AddComponent<T>();
	}

	/// <summary>
	/// fill runs inside Engine.Prefab's factory, so its assignments land on the template object.
	/// The component returned is read from whatever object Engine.Prefab returns.
	/// </summary>
	static T prefab<T>(string name, Action<T> fill) where T : Component
	{
		return Engine.Prefab(() => {
			T c = new GameObject(name).AddComponent<T>();
			fill(c);
			return c.gameObject;
		}).GetComponent<T>();
	}

	static void requirePromotion(Transform parent, string name, string promo)
	{
		RequirePoromotion r = Scenes.child(parent, name).AddComponent<RequirePoromotion>();
		// The object the component sits on is its own target.
		r.target = r.gameObject;
		r.promo = promo;
	}

	static void addStore(Transform menu)
	{
		Transform store = Scenes.child(menu, "Store").transform;
		Scenes.label(store, "StoreTitle").gameObject.AddComponent<StoreName>();
		StoreList list = store.gameObject.AddComponent<StoreList>();
		list.grid = add<UIGrid>(store, "StoreGrid");
		list.grid.cellHeight = 100;
		list.gridCollider = list.grid.gameObject.AddComponent<BoxCollider>();
		list.loading = Scenes.child(store, "StoreLoading");
		list.header = prefab<StoreHeader>("StoreHeader", h => h.title = Scenes.label(h.transform, "Title"));
		list.entry = prefab<StoreEntry>("StoreEntry", e => {
			e.name = Scenes.label(e.transform, "Name");
			e.description = Scenes.label(e.transform, "Description");
			e.icon = add<UISprite>(e.transform, "Icon");
			e.buyButton = add<StoreBuyButton>(e.transform, "Buy");
			e.buyButton.text = Scenes.label(e.buyButton.transform, "Price");
			e.promoBanner = Scenes.child(e.transform, "Promo");
			e.purchased = Scenes.child(e.transform, "Purchased");
			e.saleTag = Scenes.child(e.transform, "SaleTag");
			e.saleText = Scenes.label(e.saleTag.transform, "SaleText");
		});
		StorePromotion starter = prefab<StorePromotion>("StarterPromotion", p => {
			p.storeItemId = "no_ads";
			p.price = Scenes.label(p.transform, "PromoPrice");
			// The empty callback leaves the thanks dialog with only its OkDialog component.
			p.thanksDialog = prefab<OkDialog>("ThanksDialog", d => { });
			p.thanksTarget = StorePromotion.PAINTING_SPECIAL_CASE;
			PromoBackdropLoader loader = p.gameObject.AddComponent<PromoBackdropLoader>();
			// "PromoBackdrop" is the scene name registered at the top of register.
			loader.background = "PromoBackdrop";
			loader.backgroundTarget = Scenes.child(p.transform, "PromoArt");
		});
		NoAdsPromotion noAds = prefab<NoAdsPromotion>("NoAdsPromotion", p => p.container = Scenes.child(p.transform, "NoAdsOffer"));
		// Promotions are listed starter first, then no-ads.
		list.promotions = new BasePromotion[] { starter, noAds };
		store.gameObject.AddComponent<ResponseModal>().target = Scenes.child(store, "Waiting");
		// The badge uses the same "no_ads" key as the starter promotion's storeItemId.
		requirePromotion(store, "StarterBadge", "no_ads");
		// The store is moved to y -10000 after it is built.
		store.position = new Vector3(0, -10000, 0);
	}

	static void buildShipsMenu()
	{
		GameObject root = new GameObject("ShipsMenu");
		Transform t = root.transform;
		root.AddComponent<Menu>().menuName = "ShipsMenu";
		UIPanel ui = root.AddComponent<UIPanel>();

		ShipCarousel carousel = add<ShipCarousel>(t, "Carousel");
		carousel.gameObject.AddComponent<UIPanel>();
		// The carousel has its own UIPanel and records the root's panel as its parent panel.
		carousel.uiParentPanel = ui;
		carousel.selectedPanel = carousel.gameObject.AddComponent<UICenterOnChild>();
		carousel.scrollView = carousel.gameObject.AddComponent<UIScrollView>();
		carousel.spacing = 200;
		carousel.name = Scenes.label(t, "ShipName");
		carousel.panel = prefab<ShipEntry>("ShipEntry", e => {
			e.name = Scenes.label(e.transform, "EntryName");
			e.gameObject.AddComponent<UIDragScrollView>();
		});
		carousel.slidingDisplay = add<SlidingShipDisplay>(t, "ShipDisplay");
		add<CurrentShip>(t, "PlayerShip");

		ShipCrewIcons crew = add<ShipCrewIcons>(t, "CrewIcons");
		crew.crew = new GameObject[] { Scenes.child(crew.transform, "Crew1"), Scenes.child(crew.transform, "Crew2"), Scenes.child(crew.transform, "Crew3") };

		ShipSelectButton select = add<ShipSelectButton>(t, "ShipSelect");
		Transform s = select.transform;
		select.cost = Scenes.label(s, "ShipCost");
		select.purchaseButton = Scenes.child(s, "ShipBuy");
		select.assignButton = Scenes.child(s, "ShipAssign");
		select.inUseButton = Scenes.child(s, "ShipInUse");
		select.crystalIcon = Scenes.child(s, "CreditIcon");
		select.premiumIcon = Scenes.child(s, "PremiumIcon");
		select.normalButton = Scenes.child(s, "BuyWithCredits");
		select.premiumButton = Scenes.child(s, "BuyWithPremium");

		GameObject statsPanel = Scenes.child(t, "StatsPanel");
		// A single bonus dialog template is shared by every upgrade button built in the loop
		// below.
		FleetBonusUnlockedDialog bonus = prefab<FleetBonusUnlockedDialog>("FleetBonusDialog", d => d.shipName = Scenes.label(d.transform, "FleetBonusShip"));
		foreach (Spaceship.StatType stat in stats) {
			ShipStatBar bar = add<ShipStatBar>(statsPanel.transform, stat + "Bar");
			bar.stat = stat;
			// For Hull this gives "stat_hull", with objects named "HullBar", "HullName",
			// "HullInfo" and "UpgradeHull".
			bar.statName = "stat_" + stat.ToString().ToLower();
			// max is 5, the same as the five cells that progressBar creates.
			bar.max = 5;
			bar.name = Scenes.label(bar.transform, stat + "Name");
			bar.description = Scenes.label(bar.transform, stat + "Info");
			bar.barCurrent = progressBar(bar.transform, stat + "Level");
			bar.barPotential = progressBar(bar.transform, stat + "Potential");
			bar.maxedBtn = Scenes.child(bar.transform, stat + "Maxed");
			bar.upgradeBtn = add<UpgradeStatButton>(bar.transform, "Upgrade" + stat);
			bar.upgradeBtn.costText = Scenes.label(bar.upgradeBtn.transform, "Upgrade" + stat + "Cost");
			bar.upgradeBtn.tutorial = Tutorials.Hook.upgrade;
			bar.upgradeBtn.fleetBonusDialog = bonus;
		}

		PaintPanel paint = add<PaintPanel>(t, "PaintPanel");
		GameObject view = Scenes.child(paint.transform, "PaintView");
		Transform v = view.transform;
		paint.carousel = carousel;
		paint.swatchGrid = add<UIGrid>(v, "Swatches");
		paint.swatch = prefab<PaintSwatch>("Swatch", w => {
			w.sprite = w.gameObject.AddComponent<UISprite>();
			w.defaultLabel = Scenes.label(w.transform, "Default");
			w.lockIcon = add<UISprite>(w.transform, "Lock");
		});
		foreach (PaintPanel.Tab tab in new PaintPanel.Tab[] { PaintPanel.Tab.Primary, PaintPanel.Tab.Secondary }) {
			// The tab buttons are named "PrimaryTab" and "SecondaryTab"; both point back to the
			// same panel.
			PaintTabButton b = add<PaintTabButton>(v, tab + "Tab");
			b.tab = tab;
			b.panel = paint;
		}
		paint.tab1 = Scenes.child(v, "PrimaryTabOn");
		paint.tab2 = Scenes.child(v, "SecondaryTabOn");
		paint.primaryColor = add<UISprite>(v, "PrimaryColor");
		paint.secondaryColor = add<UISprite>(v, "SecondaryColor");
		paint.lockedContent = Scenes.child(v, "PaintLocked");
		paint.unlockedContent = Scenes.child(v, "PaintUnlocked");
		paint.buyColorWidget = add<BuyColorWidget>(v, "BuyColor");
		paint.buyColorWidget.costLabel = Scenes.label(paint.buyColorWidget.transform, "BuyColorCost");
		paint.buyColorWidget.paintPanel = paint;

		PanelSwitcher switcher = add<PanelSwitcher>(t, "Panels");
		// panels and buttons are paired by index: StatsButton with statsPanel, PaintButton with
		// the paint view. The loop bound of 2 matches both arrays.
		switcher.panels = new GameObject[] { statsPanel, view };
		switcher.carousel = carousel;
		switcher.buttons = new PanelSwitchButton[] { add<PanelSwitchButton>(t, "StatsButton"), add<PanelSwitchButton>(t, "PaintButton") };
		for (int i = 0; i < 2; i++) {
			switcher.buttons[i].switcher = switcher;
			switcher.buttons[i].panel = switcher.panels[i];
		}
		// Of the two panels, only the paint view is deactivated here.
		view.SetActive(false);
		PaintingAutoSwitcher auto = root.AddComponent<PaintingAutoSwitcher>();
		auto.switcher = switcher;
		// buttons[1] is PaintButton.
		auto.paintButton = switcher.buttons[1];
		requirePromotion(t, "StarterOffer", "no_ads");
		// Placed at y -20000, apart from the store at -10000.
		t.position = new Vector3(0, -20000, 0);
	}

	/// <summary>
	/// Creates five cell children named name plus 1 to 5, for example "HullLevel1" to "HullLevel5".
	/// </summary>
	static GridProgressBar progressBar(Transform parent, string name)
	{
		GridProgressBar bar = add<GridProgressBar>(parent, name);
		bar.cells = new GameObject[5];
		for (int i = 0; i < bar.cells.Length; i++) {
			bar.cells[i] = Scenes.child(bar.transform, name + (i + 1));
		}
		return bar;
	}
}
