/*
 * Plays flights to check movement, pause, lanes, shooting, damage, continues, scoring and powerup
 * timers. fly() boots and then holds the start button for the given number of frames, and lane()
 * reads the current lane from the scene's TouchControls. After that, tests either run more
 * scripted commands or set GameState statics directly and call game methods. They read results
 * back from GameState, the log, or Program.show, which gives "Name: text" or "Name: active" / "not
 * active". Frame counts assume 60 frames a second.
 */
using UnityEngine;
using Xunit;

public class FlightTests
{
	static void fly(int frames)
	{
		TestGame.boot();
		TestGame.run("click StartButton", "frames " + frames);
	}

	static int lane()
	{
		return Object.FindObjectOfType<TouchControls>().getCurrentLane();
	}

	[Fact]
	public void StartFliesAlongThePathAndPauseStopsTime()
	{
		fly(120);
		string log = TestGame.log();
		Assert.Contains("Playing music_flight", log);
		Assert.Contains("flight_start", log);
		// 119 moving frames at 14 m/s, one point a metre
		Assert.Equal(27, (int)GameState.distance);
		Assert.Equal(27, GameState.getScore());
		// 119 × 14 / 60 ≈ 27.77 m, which fits the narrow 27.7 to 27.8 window and so also pins the
		// frame time.
		Assert.InRange(Object.FindObjectOfType<PlayerController>().transform.position.z, 27.7f, 27.8f);

		TestGame.run("click Pause", "frames 30");
		Assert.Equal("Message: Paused", Program.show("Message"));
		// Thirty paused frames add nothing to the distance.
		Assert.Equal(27, (int)GameState.distance);
		TestGame.run("click Pause");
		// A boost of 8 raises the speed from 14 to 22 m/s, so 60 frames (one second) add 22 m.
		GameSceneController.find().player.afterburner.enableBoost(true, 8);
		TestGame.run("frames 60");
		Assert.Equal(27 + 22, (int)GameState.distance);
		Assert.Equal("Message: ", Program.show("Message"));
	}

	[Fact]
	public void PathCompleteMovesToTheNextSegment()
	{
		fly(10);
		PathFollower follower = GameSceneController.find().player.pathFollower;
		// The test expects this jump followed by 20 frames to carry the follower onto segments[1],
		// standing between z 300 and 310.
		follower.rewind(-298);
		TestGame.run("frames 20");
		Assert.Same(GameSceneController.find().segmentController.segments[1], follower.masterPath);
		Assert.InRange(follower.transform.position.z, 300, 310);
	}

	[Fact]
	public void DragsChangeLanesAndRoll()
	{
		fly(30);
		// A drag to the right moves the ship to lane 2. A second right drag made there leaves it
		// in lane 2, and the log for that drag holds no lane sound.
		TestGame.run("drag 568 320 800 320");
		Assert.Equal(2, lane());
		Assert.Contains("Playing lane_right", TestGame.log());
		TestGame.run("drag 568 320 800 320");
		Assert.Equal(2, lane());
		// This works only because the earlier log read already took the first drag's lane_right
		// line.
		Assert.DoesNotContain("lane_right", TestGame.log());
		TestGame.run("drag 568 320 568 500");
		Assert.Contains("barrel roll", TestGame.log());
		Assert.Equal(2, lane());
		TestGame.run("drag 568 320 300 320", "drag 568 320 300 320");
		Assert.Equal(1, lane());
		// A drag of just 2 by 10 pixels is too short to count as a swipe, so the lane stays the
		// same.
		TestGame.run("drag 568 320 570 330");
		Assert.Equal(1, lane());

		// A touch the system cancels is released like an ended one, so the next drag still steers.
		Input.SetTouches(new Touch { fingerId = 1, position = new Vector2(568, 320), phase = TouchPhase.Began });
		TestGame.run("frames 1");
		Input.SetTouches(new Touch { fingerId = 1, position = new Vector2(568, 320), phase = TouchPhase.Canceled });
		TestGame.run("frames 1");
		// With no arguments, the touch list is cleared, so the drag command begins with no finger
		// down.
		Input.SetTouches();
		TestGame.run("drag 568 320 800 320");
		Assert.Equal(0, lane());
	}

	[Fact]
	public void TapsShootTheAsteroidUntilEnergyRunsLow()
	{
		fly(30);
		// One tap fires a laser and leaves the energy at 7.
		TestGame.run("tap");
		Assert.Contains("Playing laser", TestGame.log());
		Assert.Equal(7f, GameState.energy);
		TestGame.run("frames 90");
		Assert.Null(GameObject.Find("Asteroid"));
		Assert.Equal(1, GameState.getCounter(CounterJob.Type.destroy_asteroids));
		// Score minus distance isolates the asteroid's points. The range allows for the distance
		// being truncated while frames keep running.
		Assert.InRange(GameState.getScore() - (int)GameState.distance, 9, 11);
		Assert.Null(Object.FindObjectOfType<Projectile>());

		// At 2.5 energy a tap fires nothing. At 6.5 the tap raises the low-energy warning, which
		// appears in both the log and WarningText.
		GameState.energy = 2.5f;
		TestGame.run("tap");
		Assert.DoesNotContain("Playing laser", TestGame.log());
		GameState.energy = 6.5f;
		TestGame.run("tap");
		Assert.Contains("Warning: Low energy!", TestGame.log());
		Assert.Equal("WarningText: Low energy!", Program.show("WarningText"));
	}

	/// <summary>
	/// The rows place the cut-off: 1.5 damage gives the plain laser, while 2 and above, up to 500,
	/// give the heavy one. The projectile carries the exact damage that was set.
	/// </summary>
	[Theory]
	[InlineData(1.5f, "Laser(Clone)")]
	[InlineData(2f, "HeavyLaser(Clone)")]
	[InlineData(500f, "HeavyLaser(Clone)")]
	public void ShotsPickTheProjectileByDamage(float damage, string shot)
	{
		fly(5);
		GameState.damage = damage;
		TestGame.run("tap", "frames 1");
		Assert.Equal(shot, Object.FindObjectOfType<Projectile>().name);
		Assert.Equal(damage, Object.FindObjectOfType<Projectile>().damage);
	}

	[Fact]
	public void ExtraDamageFiresTheSuperProjectile()
	{
		fly(5);
		// Any active ExtraDamage bonus switches the shot to the super laser and its own sound.
		GameState.startBonus(Powerup.Type.ExtraDamage, 5);
		TestGame.run("tap");
		Assert.Contains("Playing super_laser", TestGame.log());
		Assert.Equal("SuperLaser(Clone)", Object.FindObjectOfType<Projectile>().name);
	}

	[Fact]
	public void CrashesDisableTheShipThenContinueAndEnd()
	{
		// 950 frames of the unsteered route are expected to end in a crash. The crash leaves
		// health at 0, shows smoke and the death camera, and opens the continue dialog at cost 5.
		fly(950);
		string log = TestGame.log();
		Assert.Contains("Playing hull_hit", log);
		Assert.Contains("Dialog ContinueDialog(Clone)", log);
		Assert.False(GameState.alive);
		Assert.Equal(0, GameState.health);
		Assert.Equal("ContinueCost: 5", Program.show("ContinueCost"));
		Assert.True(GameObject.Find("NoHealthSmoke").GetComponent<ParticleSystem>().enableEmission);
		Assert.True(GameObject.Find("DeathCamera") != null);

		// Accepting spends 5 of the starting 10 premium, leaving 5. It restores full health,
		// counts the continue and grants invulnerability.
		TestGame.run("send ContinueDialog(Clone) accept", "frames 60");
		Player p = Player.getCurrent();
		Assert.Equal(5, p.getPremium());
		Assert.True(GameState.alive);
		Assert.Equal(GameState.maxHealth, GameState.health);
		Assert.Equal(1, GameState.getCounter(CounterJob.Type.use_continue));
		Assert.True(GameState.isBonusActive(Powerup.Type.Invulnerability));
		Assert.Equal("ContinueDialog(Clone): not active", Program.show("ContinueDialog(Clone)"));

		int score = GameState.getScore();
		// doDisable ends the run. After 400 frames the results show the score, no second continue
		// is offered, and credits are the starting 500 plus the run's final coins.
		GameSceneController.find().doDisable();
		TestGame.run("frames 400");
		log = TestGame.log();
		Assert.DoesNotContain("Dialog ContinueDialog", log);
		Assert.Contains("flight_complete", log);
		Assert.Equal("ResultsScore: " + score, Program.show("ResultsScore"));
		Assert.Equal(500 + GameState.getCoinsFinal(), p.getCredits());
	}

	[Fact]
	public void QuickHitsShakeTheCameraThenItSettlesWhereItStood()
	{
		fly(60);
		Transform camera = GameSceneController.find().player.gameCamera.transform;
		Vector3 start = camera.localPosition;
		// A shield charge of 10 absorbs both one-point hits, so only the camera shake is observed.
		GameState.shieldCharge = 10;
		Obstacle rock = new GameObject("TestRock").AddComponent<Obstacle>();
		rock.damage = 1;
		SpaceshipController ship = GameSceneController.find().player.spaceship;
		ship.doDamage(rock);
		TestGame.run("frames 3");
		Assert.NotEqual(start, camera.localPosition);
		ship.doDamage(rock);
		TestGame.run("frames 120");
		// 120 frames later the camera is back exactly where it started. A second shake begun
		// before the first has finished must leave no offset.
		Assert.Equal(start, camera.localPosition);
	}

	[Fact]
	public void ShotsBreakAnObstacleOnlyWhenItsHealthRunsOut()
	{
		fly(30);
		// Moving right lines the ship up with the rock. One hit leaves it at 1.5 health, and a
		// second hit removes it and counts one asteroid.
		TestGame.run("drag 568 320 800 320", "frames 30", "tap", "frames 80");
		Assert.Equal(1.5f, GameObject.Find("Rock").GetComponent<Obstacle>().health);
		TestGame.run("tap", "frames 80");
		Assert.Null(GameObject.Find("Rock"));
		Assert.Equal(1, GameState.getCounter(CounterJob.Type.destroy_asteroids));
	}

	[Theory]
	[InlineData(1f, 4f, 10f, false, 4f)]
	[InlineData(0.9f, 4f, 10f, false, 1f)]
	[InlineData(0f, 3f, 1f, false, 2f)]
	[InlineData(0f, 1f, 10f, false, 0f)]
	[InlineData(0f, 1f, 10f, true, 1f)]
	public void HitsGoToShieldThenHullNeverBelowOne(float shield, float health, float damage, bool tutorial, float left)
	{
		// Rows, with the shield always drained to 0: a shield of 1 takes the whole hit and leaves
		// health at 4. A shield of 0.9 lets the hit through, but from 4 health it stops at 1. A
		// hit of 1 takes 3 to 2. A hit at health 1 kills. In tutorial mode health stays at 1,
		// doDamage returns 0 and the follower is rewound to distance 0.
		fly(60);
		GameState.shieldCharge = shield;
		GameState.health = health;
		TutorialModeAction.tutorialMode = tutorial;
		Obstacle rock = new GameObject("TestRock").AddComponent<Obstacle>();
		rock.damage = damage;
		SpaceshipController ship = GameSceneController.find().player.spaceship;
		float before = GameSceneController.find().player.pathFollower.getDistance();

		Assert.Equal(tutorial ? 0 : 1, ship.doDamage(rock));
		Assert.Equal(left, GameState.health);
		Assert.Equal(0, GameState.shieldCharge);
		Assert.Equal(left > 0, GameState.alive);
		Assert.Equal(tutorial ? 0 : before, GameSceneController.find().player.pathFollower.getDistance());
	}

	[Fact]
	public void ContinueCostDoublesAndTheDiscountStopsAtOne()
	{
		fly(1);
		// The cost starts at 5 and doubles to 10 after a continue. Premium goes from 10 to 5, so a
		// second continue at 10 fails and the dialog cannot offer one. A discount of 12 would push
		// the cost below zero, so it stops at 1.
		Assert.Equal(5, GameState.getContinueCost());
		Assert.True(GameState.doContinue());
		Assert.Equal(10, GameState.getContinueCost());
		Assert.Equal(5, Player.getCurrent().getPremium());
		Assert.False(GameState.doContinue());
		Assert.False(ContinueDialog.canContinue());
		GameState.continueDiscount = 12;
		Assert.Equal(1, GameState.getContinueCost());
	}

	[Theory]
	[InlineData(0, 0f, 2)]
	[InlineData(2, 0f, 2)]
	[InlineData(2, 3.1416f, 0)]
	[InlineData(1, 0.5f, 0)]
	public void LanesAreChosenByAngle(int from, float theta, int to)
	{
		// Rows: from lane 0 at angle 0 the target is lane 2, and from lane 2 at angle 0 it stays
		// 2. From lane 2 at about π the target is 0, and from lane 1 at 0.5 it is 0.
		fly(1);
		Assert.Equal(to, GameSceneController.find().getCurrentLayout().GetLaneInDirection(theta, from));
	}

	[Fact]
	public void AForcedLaneRefusesOthers()
	{
		fly(30);
		LockControlsAction lockAction = new GameObject("Lock").AddComponent<LockControlsAction>();
		lockAction.forceLane = true;
		lockAction.forcedLane = 1;
		lockAction.Trigger();
		// With lane 1 forced, the right drag from the start is refused and the lane stays 0. The
		// left drag reaches lane 1 and is allowed.
		TestGame.run("drag 568 320 800 320");
		Assert.Equal(0, lane());
		TestGame.run("drag 568 320 300 320");
		Assert.Equal(1, lane());
	}

	[Fact]
	public void PowerupTimersRunOutAndRestart()
	{
		fly(1);
		// Restarting with 1 s replaces the 0.5 s left rather than adding to it. After 1.25 s the
		// timer reads −0.25, so remaining time can go below zero.
		GameState.startPowerup("magnet", 2);
		GameState.tickPowerups(1.5f);
		Assert.True(GameState.isPowerupActive("magnet"));
		GameState.startPowerup("magnet", 1);
		GameState.tickPowerups(1.25f);
		Assert.False(GameState.isPowerupActive("magnet"));
		Assert.Equal(-0.25f, GameState.getPowerupRemaining("magnet"));
		GameState.startBonus(Powerup.Type.Score, 5);
		// Disabling the game clears any running bonus.
		GameSceneController.find().doDisable();
		Assert.False(GameState.isBonusActive(Powerup.Type.Score));
	}

	[Theory]
	[InlineData(1.5f, false, 7, 10)]
	[InlineData(1.5f, true, 7, 21)]
	public void ScoreIsMultipliedAndTruncated(float multiplier, bool bonus, int points, int scored)
	{
		// 7 × 1.5 = 10.5, which is truncated to 10. With the score bonus the result is 21, which 7
		// × 1.5 × 2 gives.
		fly(1);
		int before = GameState.getScore();
		GameState.scoreMultiplier = multiplier;
		if (bonus) {
			GameState.startBonus(Powerup.Type.Score, 5);
		}
		GameState.addScore(points);
		Assert.Equal(scored, GameState.getScore() - before);
	}
}
