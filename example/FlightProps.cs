// The props along the Main scene's path (z 85-450): pickups, cargo and the scripted triggers, placed as a scene file would.
using UnityEngine;

/// <summary>
/// Every placement here goes through the static props and lane fields, so place must run first; it
/// sets both before calling hud or any placement helper.
/// </summary>
public static class FlightProps
{
	static Transform props;
	static Vector3 lane;

	public static void place(Transform main)
	{
		props = Scenes.child(main, "Props").transform;
		GameSceneController gsc = Object.FindObjectOfType<GameSceneController>();
		// Falls back to Vector3.zero when no controller or layout is found. When the controller
		// found is the one FlightScene.build creates, its first lane is also Vector3.zero, so an
		// offset such as lane.x + 6 lands at x 6.
		lane = gsc != null && gsc.laneLayouts != null && gsc.laneLayouts.Length > 0 ? gsc.laneLayouts[0].lanes[0] : Vector3.zero;
		// hud runs only after props and lane are set, because it places its objects through at.
		hud();
		// The x and z values are world coordinates; at takes y from lane.y.
		pickup("DamagePowerup", lane.x + 3, 88, 0, "extra_damage");
		LockControlsAction force = gate<LockControlsAction>("ForceLaneGate", 103);
		force.forceLane = true;
		force.forcedLane = 1;
		gate<LockControlsAction>("ReleaseLaneGate", 113);
		pickup("ShieldPowerup", lane.x, 155, 0, "shield_recharge");
		// Three one-coin pickups follow the shield powerup, at z 160, 165 and 170.
		for (int i = 1; i <= 3; i++) {
			pickup("Coin" + i, lane.x, 155 + 5 * i, 1, string.Empty);
		}
		// Four crates sit at z 180, 185, 190 and 195, ahead of the delivery gate at 205; each gets
		// the 1.5 cube collider from at.
		for (int i = 1; i <= 4; i++) {
			at("Crate" + i, lane.x, 175 + 5 * i, 1.5f).AddComponent<CargoCrate>();
		}
		gate<DeliverCargoAction>("DeliverGate", 205);
		pickup("ScorePowerup", lane.x, 212, 0, "score");
		pickup("MagnetPowerup", lane.x, 220, 0, "magnet");
		pickup("EnergyPowerup", lane.x, 230, 0, "energy_recharge");
		pickup("SideCoin", lane.x + 6, 240, 1, string.Empty);
		at("SideCrate", lane.x - 6, 245, 1.5f).AddComponent<CargoCrate>();
		// canMagnet is set on the Pickup that pickup added, so only this one coin opts out.
		pickup("StrayCoin", lane.x + 6, 250, 1, string.Empty).GetComponent<Pickup>().canMagnet = false;
		// The Cargo object shares its gate's z and sits 3 units to the side; the gate's action is
		// given that Cargo as its cargo.
		gate<PickupCargoAction>("CargoPickupGate", 260).cargo = at("Cargo", lane.x + 3, 260, 0).AddComponent<Cargo>();
		gate<RemoveCargoAction>("CargoDropGate", 276);
		CharacterDialogAction talk = gate<CharacterDialogAction>("DialogGate", 284);
		talk.character = "lieutenant";
		talk.dialog = "welcome";
		CrewMessageAction crew = gate<CrewMessageAction>("CrewGate", 290);
		crew.dialog_key = "asteroids_ahead";
		crew.wholeCrew = true;
		gate<MissionDialogAction>("MissionGate", 300).dialog = Dialog.MissionDialog.start;
		CameraAction cam = gate<CameraAction>("CameraPathGate", 305);
		cam.type = GameCamera.CameraMovement.PathMovement;
		// Each camera gate configures the CameraAction that gate returns; cam is reused for the
		// second gate.
		cam.path = path("CameraPath", new Vector3(0, 6, 300), new Vector3(0, 8, 330));
		cam = gate<CameraAction>("CameraPointGate", 315);
		cam.type = GameCamera.CameraMovement.MoveToPoint;
		cam.cameraPoint = at("CameraPoint", 0, 310, 0).transform;
		gate<EnemyEscapeAction>("EscapeGate", 320).escapePath = path("EscapePath", new Vector3(lane.x + 6, 3, 345), new Vector3(lane.x + 6, 10, 400), new Vector3(0, 30, 480));
		// at first places the ship at lane height. Its position is then overwritten to y 3, which
		// is the first point of EscapePath.
		at("EnemyShip", lane.x + 6, 345, 0).AddComponent<EnemyShip>().transform.position = new Vector3(lane.x + 6, 3, 345);
		gate<CameraAction>("CameraResetGate", 330).type = GameCamera.CameraMovement.Reset;
		// The chime sound and a one-second TimedResetAction share this one gate object, so a
		// single trigger carries both.
		GameObject reset = gate<PlaySoundAction>("ResetGate", 345).gameObject;
		reset.GetComponent<PlaySoundAction>().soundClip = clip("chime");
		reset.AddComponent<TimedResetAction>().resetTime = 1f;
		gate<TutorialModeAction>("TutorialOnGate", 350);
		gate<MessageAction>("MessageGate", 355).message = "msg_dodge";
		RewardAction reward = gate<RewardAction>("Reward", 365);
		reward.scoreValue = 50;
		reward.coinValue = 5;
		reward.gameObject.AddComponent<PooledObject>().poolName = "reward";
		gate<HyperspaceAction>("HyperspaceGate", 375).action = HyperspaceAction.Action.enterHyperspace;
		// The tunnel object sits at the origin, with a child named "Tunnel" held as its tunnel.
		HyperspaceTunnel tunnel = at("Hyperspace", 0, 0, 0).AddComponent<HyperspaceTunnel>();
		tunnel.tunnel = Scenes.child(tunnel.transform, "Tunnel");
		// Engine.Prefab builds the widget template. The gate receives its HUDWidget, which has a
		// life of 2.
		gate<ShowHUDWidget>("WidgetGate", 385).widget = Engine.Prefab(() => {
			HUDWidget w = new GameObject("BonusWidget").AddComponent<HUDWidget>();
			w.life = 2f;
			return w.gameObject;
		}).GetComponent<HUDWidget>();
		// The toggle gates address the name "radar", the same toggleName that hud gives the Radar
		// element.
		toggle("RadarOffGate", 395, false);
		gate<EnemyEscapeAction>("EscapeAgainGate", 405);
		// Beacon has no collider and no ActionTrigger of its own; it is reached only as
		// TriggerOtherGate's target.
		GameObject beacon = at("Beacon", 0, 0, 0);
		beacon.AddComponent<PlaySoundAction>().soundClip = clip("beacon");
		gate<TriggerOtherAction>("TriggerOtherGate", 410).target = beacon;
		at("TutorialRock", lane.x, 420, 1.5f).AddComponent<Obstacle>();
		gate<TutorialModeAction>("TutorialOffGate", 426).enableTutorialMode = false;
		gate<TutorialCompleteAction>("TutorialCompleteGate", 429);
		gate<HyperspaceAction>("HyperspaceExitGate", 438).action = HyperspaceAction.Action.exitHyperspace;
		toggle("RadarOnGate", 442, true);
		// Each gate's z, not its call order, sets where it sits along the path. AfterburnGate at
		// 432 lies between the gates at 429 and 438.
		gate<AfterburnAction>("AfterburnGate", 432).afterburnerEnabled = true;
		gate<AfterburnAction>("AfterburnOffGate", 450);
	}

	/// <summary>
	/// Adds the HUD-side objects the props rely on. CoinBink and the PowerupEffect set are created
	/// only when none exists yet, while a Radar element is added on every call.
	/// </summary>
	static void hud()
	{
		if (Object.FindObjectOfType<CoinBink>() == null) {
			at("CoinBink", 0, 0, 0).AddComponent<CoinBink>().particles = new ParticleSystem[] { at("CoinSparks", 0, 0, 0).AddComponent<ParticleSystem>() };
		}
		if (Object.FindObjectOfType<PowerupEffect>() == null) {
			// One effect object is created per Powerup.Type value and named after that value. A
			// value X gives "XEffect", whose target is a child named "XGlow".
			foreach (Powerup.Type type in System.Enum.GetValues(typeof(Powerup.Type))) {
				PowerupEffect e = at(type + "Effect", 0, 0, 0).AddComponent<PowerupEffect>();
				e.powerup = type;
				e.target = Scenes.child(e.transform, type + "Glow");
			}
		}
		GameObject radar = at("Radar", 0, 0, 0);
		radar.AddComponent<ToggledHUDElement>().toggleName = "radar";
		// The ship is looked up by name, so the object FlightScene.buildPlayer names "Spaceship"
		// must exist before place runs. A MagnetField is added only when the ship has none among
		// its children.
		GameObject ship = GameObject.Find("Spaceship");
		if (ship != null && ship.GetComponentInChildren<MagnetField>() == null) {
			GameObject field = Scenes.child(ship.transform, "MagnetField");
			field.transform.localPosition = Vector3.zero;
			// The magnet's catch area is a 14 x 6 x 14 box centred on the ship.
			field.AddComponent<BoxCollider>().size = new Vector3(14, 6, 14);
			MagnetField magnet = field.AddComponent<MagnetField>();
			magnet.target = ship.transform;
			magnet.magnetEffect = Engine.Prefab(() => new GameObject("MagnetSpark").AddComponent<PooledObject>().gameObject).GetComponent<PooledObject>();
			magnet.magnetEffect.poolName = "magnet_spark";
		}
	}

	/// <summary>
	/// Makes a child of props at world position (x, lane.y, z). A size above zero adds a cube
	/// collider of that edge, so 1.5 gives 1.5 x 1.5 x 1.5; a size of 0 or less adds no collider.
	/// </summary>
	static GameObject at(string name, float x, float z, float size)
	{
		GameObject g = Scenes.child(props, name);
		g.transform.position = new Vector3(x, lane.y, z);
		if (size > 0) {
			g.AddComponent<BoxCollider>().size = new Vector3(size, size, size);
		}
		return g;
	}

	/// <summary>
	/// Builds a trigger wall at x 0: a 40 x 20 x 1 box across the path, then an ActionTrigger, then
	/// the action T. It passes size 0 to at so the wall is the only collider, and returns T for the
	/// caller to configure.
	/// </summary>
	static T gate<T>(string name, float z) where T : Component
	{
		GameObject g = at(name, 0, z, 0);
		g.AddComponent<BoxCollider>().size = new Vector3(40, 20, 1);
		g.AddComponent<ActionTrigger>();
		return g.AddComponent<T>();
	}

	/// <summary>
	/// Every pickup gets a 1.5 collider. An empty powerup string marks a plain coin, with sound
	/// "coin" and pool "coin". Any other string uses sound "powerup" and a pool named after the
	/// powerup, so "magnet" pools under "magnet".
	/// </summary>
	static GameObject pickup(string name, float x, float z, int coins, string powerup)
	{
		GameObject g = at(name, x, z, 1.5f);
		Pickup p = g.AddComponent<Pickup>();
		p.coins = coins;
		p.powerup = powerup;
		p.pickupSound = clip(powerup.Length > 0 ? "powerup" : "coin");
		g.AddComponent<PooledObject>().poolName = powerup.Length > 0 ? powerup : "coin";
		return g;
	}

	static void toggle(string name, float z, bool on)
	{
		ToggleHUDAction t = gate<ToggleHUDAction>(name, z);
		t.toggleName = "radar";
		t.enabledToggle = on;
	}

	/// <summary>
	/// Each point becomes a child named "Point" at that world position. The Spline is added after
	/// the children exist, and the path object itself sits at (0, lane.y, 0).
	/// </summary>
	static Spline path(string name, params Vector3[] points)
	{
		GameObject g = at(name, 0, 0, 0);
		foreach (Vector3 p in points) {
			Scenes.child(g.transform, "Point").transform.position = p;
		}
		return g.AddComponent<Spline>();
	}

	/// <summary>
	/// The clip carries only a name; no audio data is set.
	/// </summary>
	static AudioClip clip(string name)
	{
		AudioClip c = new AudioClip();
		c.name = name;
		return c;
	}
}
