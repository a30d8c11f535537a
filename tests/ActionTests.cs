/*
 * Runs scripted flights and hand-built scenes to check pickups, cargo, powerups, the magnet field
 * and triggered actions. The helpers do four jobs: place a test object at a chosen x with a
 * BoxCollider and any requested components, sweep an object through the trigger spot over two
 * frames, count literal occurrences in the log, and boot and fly the opening route before running
 * extra commands. Each test boots first because GameState and the log are static and persist
 * between tests. The tests treat each TestGame.log() call as returning only the lines logged since
 * the previous call, so a count that spans two reads has to join them.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ActionTests
{
	/// <summary>
	/// The position is set before any component is added, so every object sits at y 50 and z 0 and
	/// only x tells them apart. When the parts include a PooledObject, it takes the object's name
	/// as its pool name.
	/// </summary>
	static GameObject thing(string name, float x, params System.Type[] parts)
	{
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, 50, 0);
		g.AddComponent<BoxCollider>();
		foreach (System.Type t in parts) {
			g.AddComponent(t);
		}
		if (g.GetComponent<PooledObject>() != null) {
			g.GetComponent<PooledObject>().poolName = name;
		}
		return g;
	}

	/// <summary>
	/// Puts the object at x 1000, where the test triggers are placed, and then moves it on to 1100,
	/// one frame each. A trigger therefore sees it enter and then leave. Objects built at 1100
	/// start outside every trigger.
	/// </summary>
	static void pass(GameObject g)
	{
		g.transform.position = new Vector3(1000, 50, 0);
		Engine.Frame();
		g.transform.position = new Vector3(1100, 50, 0);
		Engine.Frame();
	}

	/// <summary>
	/// Regex.Escape makes brackets, dots and other symbols in the text match literally, and
	/// separate matches never overlap.
	/// </summary>
	static int count(string log, string text)
	{
		return Regex.Matches(log, Regex.Escape(text)).Count;
	}

	/// <summary>
	/// This is the shared route: press start, wait 60 frames, drag left, wait 530 frames, then drag
	/// right. The caller's commands run after that.
	/// </summary>
	static string fly(params string[] more)
	{
		TestGame.boot();
		TestGame.run("click StartButton", "frames 60", "drag 700 320 400 320", "frames 530", "drag 400 320 700 320");
		TestGame.run(more);
		return TestGame.log();
	}

	static bool active(string name)
	{
		return GameObject.Find(name) != null;
	}

	[Fact]
	public void CoinsPowerupsAndCargoArePickedUpAndDeliveredAlongThePath()
	{
		string log = fly("frames 260");
		Assert.Equal(3, GameState.maxCargo);
		Assert.Equal(3 + 3 * 10, GameState.getCoins());
		Assert.Equal(3, GameState.getCounter(CounterJob.Type.deliver_cargo));
		Assert.Contains("Delivered 3 cargo", log);
		Assert.True(active("Crate4") && !active("Crate3"));
		Assert.True(GameObject.Find("CoinSparks").GetComponent<ParticleSystem>().isPlaying);
		TestGame.run("frames 210");
		// The next leg adds one coin, taking the total from 33 to 34.
		Assert.Equal(34, GameState.getCoins());
		Assert.True(active("MagnetGlow") && active("ScoreGlow") && active("StrayCoin") && !active("SideCoin"));
		// The cargo object is re-parented as the flight passes the pickup point and then the drop
		// gate, so its parent's name shows where it is.
		Assert.Equal("PickupPoint", GameObject.Find("Cargo").transform.parent.name);
		TestGame.run("frames 100");
		Assert.Equal("CargoDropGate", GameObject.Find("Cargo").transform.parent.name);
		// The log returned by fly() is added back in because that first read already took those
		// lines.
		Assert.Equal(4, count(TestGame.log() + log, "Playing coin"));
		TestGame.run("frames 600");
		// After 600 more frames both glows are gone, which shows the magnet and score bonuses have
		// timed out.
		Assert.False(active("MagnetGlow") || active("ScoreGlow"));
	}

	[Fact]
	public void EachTriggerFiresItsActionOnceAndTheResetGateAgainAfterTheRewind()
	{
		// The two frame commands run back to back, giving 730 frames after the shared route.
		string log = fly("frames 470", "frames 260");
		Assert.Equal("Transmission: Mission Control: The target escaped. We'll get them next time.", Program.show("Transmission"));
		TestGame.run("frames 230");
		Assert.Equal("Message: Rock ahead: change lanes!", Program.show("Message"));
		Assert.True(active("Tunnel") && !active("Reward"));
		Assert.Equal(39, GameState.getCoins());
		TestGame.run("frames 40");
		Assert.True(active("BonusWidget(Clone)"));
		// A second left drag near the end of the route should leave the radar, the enemy ship and
		// the bonus widget all gone.
		TestGame.run("frames 200", "drag 700 320 400 320", "frames 100");
		Assert.False(active("Radar") || active("EnemyShip") || active("BonusWidget(Clone)"));
		TestGame.run("frames 300");
		Assert.True(active("AfterburnerFX"));
		log += TestGame.log();
		// The chime is counted twice because the reset gate re-arms after the rewind, while the
		// escape line appears only once.
		Assert.Equal(2, count(log, "Playing chime"));
		Assert.Equal(1, count(log, "Enemy ship escaping"));
		foreach (string line in new string[] {"Lt. Vega: Welcome aboard", "Lt. Vega: Asteroids ahead", "Mission Control: New orders", "Starting: PathMovement",
			"Starting: MoveToPoint", "Starting: Reset", "HUD toggle radar off", "Playing beacon", "Tutorial Rewind", "tutorial_complete"}) {
			Assert.Contains(line, log);
		}
		// Finishing the tutorial sets tutorialComplete and switches tutorialMode off.
		Assert.True(GameState.tutorialComplete && !TutorialModeAction.tutorialMode);
		TestGame.run("frames 60");
		// Sixty frames later the afterburner effect and the tunnel have cleared and the radar is
		// back.
		Assert.True(!active("AfterburnerFX") && active("Radar") && !active("Tunnel"));
	}

	[Theory]
	[InlineData(true, true, true)]
	[InlineData(true, false, false)]
	[InlineData(false, true, false)]
	public void MagnetTakesOnlyMagnetisablePickupsWhileTheBonusRuns(bool magnet, bool canMagnet, bool taken)
	{
		// The rows cover three cases: magnet with magnetisable pickups, magnet with pickups that
		// cannot be magnetised, and magnetisable pickups with no magnet running. Only the first
		// case should pull anything in.
		TestGame.boot();
		if (magnet) {
			GameState.startBonus(Powerup.Type.Magnet, 5f);
		}
		GameObject ship = thing("TestShip", 1000);
		// A 20-unit box centred on x 1000 reaches from 990 to 1010, so the coin at 1008 and the
		// crate at 992 both start inside the field.
		GameObject field = thing("TestField", 1000, typeof(MagnetField));
		field.GetComponent<BoxCollider>().size = new Vector3(20, 20, 20);
		MagnetField m = field.GetComponent<MagnetField>();
		m.target = ship.transform;
		// The effect is a prefab carrying a PooledObject. A taken pickup gets a clone of it as a
		// child, which the check below finds by the name Spark(Clone).
		m.magnetEffect = Engine.Prefab(() => new GameObject("Spark").AddComponent<PooledObject>().gameObject).GetComponent<PooledObject>();
		m.magnetEffect.poolName = "spark";
		Pickup coin = thing("TestCoin", 1008, typeof(Pickup)).GetComponent<Pickup>();
		coin.canMagnet = canMagnet;
		CargoCrate crate = thing("TestCrate", 992, typeof(CargoCrate)).GetComponent<CargoCrate>();
		crate.canMagnet = canMagnet;
		Engine.Frames(2);
		Assert.Equal(taken, coin.transform.parent == field.transform);
		Assert.Equal(taken, crate.transform.parent == field.transform);
		Assert.Equal(taken, coin.transform.Find("Spark(Clone)") != null);
		Engine.Frames(60);
		// After 60 more frames, a taken coin should have moved from 1008 to within one unit of the
		// ship at 1000.
		Assert.Equal(taken, coin.transform.position.x < 1001);
	}

	[Fact]
	public void CratesFillTheHoldUpToCapacityAndDeliverAtTheirValue()
	{
		TestGame.boot();
		// The hold takes 2 crates at 15 coins each, so the third pickup is refused and that crate
		// stays active.
		GameState.maxCargo = 2;
		GameState.cargoValue = 15;
		GameObject[] crates = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			crates[i] = thing("TestCrate" + i, 1000 + 5 * i, typeof(CargoCrate));
			crates[i].SendMessage("OnPickup");
		}
		Assert.False(crates[1].activeSelf);
		Assert.True(crates[2].activeSelf);
		int coins = GameState.getCoins();
		// The second deliverAll finds the hold empty, so the coins grow by 2 × 15 = 30 once and
		// the delivery counter ends at 2.
		CargoHolder.deliverAll();
		CargoHolder.deliverAll();
		Assert.Equal(coins + 30, GameState.getCoins());
		Assert.Equal(2, GameState.getCounter(CounterJob.Type.deliver_cargo));
		// Once the hold has been emptied, the third crate fits.
		crates[2].SendMessage("OnPickup");
		Assert.False(crates[2].activeSelf);
	}

	[Fact]
	public void ATriggerFiresOnceForTheShipUntilItsResetRearmsIt()
	{
		TestGame.boot();
		// The gate carries the trigger, a sound action and a timed reset. Its reset time of 0.5 s
		// is about 30 frames at the 60 frames a second the flight tests rely on.
		GameObject gate = thing("TestGate", 1000, typeof(ActionTrigger), typeof(PlaySoundAction), typeof(TimedResetAction));
		AudioClip chime = new AudioClip();
		chime.name = "test_chime";
		gate.GetComponent<PlaySoundAction>().soundClip = chime;
		gate.GetComponent<TimedResetAction>().resetTime = 0.5f;
		// The rock has no SpaceshipController tag, so its pass plays nothing.
		GameObject other = thing("TestRock", 1100);
		GameObject ship = thing("TestShip", 1100);
		ship.tag = "SpaceshipController";
		pass(other);
		// The first ship pass plays the chime. The second pass comes straight after, while the
		// trigger has already fired, so it plays nothing. The 40 frames then outlast the reset, so
		// the last pass plays the chime again, for two in all.
		pass(ship);
		pass(ship);
		Engine.Frames(40);
		pass(ship);
		Assert.Equal(2, count(TestGame.log(), "Playing test_chime"));
	}

	[Fact]
	public void APowerupPickupStartsItsBonusUntilItsTimerEnds()
	{
		TestGame.boot();
		// Coins are set to 0 so that only the powerup takes effect.
		Pickup p = thing("TestPowerup", 1000, typeof(Pickup), typeof(PooledObject)).GetComponent<Pickup>();
		p.powerup = "score";
		p.coins = 0;
		p.powerupLength = 2f;
		p.SendMessage("OnPickup");
		Assert.False(p.gameObject.activeSelf);
		Assert.True(GameState.isBonusActive(Powerup.Type.Score) && GameState.isPowerupActive("score"));
		// 1.9 s of a 2 s timer leaves it running. The extra 0.2 s takes it to −0.1 and ends both
		// the bonus and the named powerup.
		GameState.tickPowerups(1.9f);
		Assert.True(GameState.isBonusActive(Powerup.Type.Score));
		GameState.tickPowerups(0.2f);
		Assert.False(GameState.isBonusActive(Powerup.Type.Score) || GameState.isPowerupActive("score"));
		// "warp" is not a known powerup name, so the pickup logs an error instead of starting a
		// bonus.
		p = thing("TestWarp", 1000, typeof(Pickup)).GetComponent<Pickup>();
		p.powerup = "warp";
		p.SendMessage("OnPickup");
		Assert.Contains("ERROR: Unknown powerup warp", TestGame.log());
	}
}
