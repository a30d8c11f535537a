// The "Main" flight scene and the ship models, built as the scene and prefab files would build them.
using UnityEngine;

public static class FlightScene
{
	/// <summary>
	/// Ship resources are registered before the Main scene.
	/// </summary>
	public static void register()
	{
		registerShips();
		Engine.RegisterScene("Main", build);
	}

	static void registerShips()
	{
		foreach (string ship in new string[] {"Scout", "Hauler", "Striker"}) {
			// The loop value is copied into a local so each factory closure builds its own ship;
			// "Ships/Hauler" builds a model named "Hauler".
			string name = ship;
			// The factory wraps an Engine.Prefab call, so a model is built when the resource is
			// requested, not at registration.
			Engine.RegisterResource("Ships/" + name, () => Engine.Prefab(() => shipModel(name)));
		}
	}

	static GameObject shipModel(string name)
	{
		GameObject model = new GameObject(name);
		ShipMesh mesh = model.AddComponent<ShipMesh>();
		// The cargo point sits one unit behind the model's origin.
		mesh.cargoPickup = obj(model.transform, "CargoPoint", 0, 0, -1);
		mesh.normalEngines = obj(model.transform, "Engines");
		mesh.boostEngines = obj(model.transform, "BoostEngines");
		// The two materials come in the order Primary, then Secondary. Program.state reads
		// materials[0] and [1] of the renderer under each CurrentShip as that ship's two colours.
		model.AddComponent<Renderer>().materials = new Material[] {new Material {name = "Primary"}, new Material {name = "Secondary"}};
		return model;
	}

	/// <summary>
	/// Builds Main in dependency order: controllers and prefabs, track, lanes, player, HUD, start
	/// trigger, obstacles, and finally FlightProps.place. place needs the lane layout and the
	/// "Spaceship" object to exist already.
	/// </summary>
	static void build()
	{
		GameObject root = new GameObject("Main");
		GameSceneController game = root.AddComponent<GameSceneController>();
		game.sectorController = root.AddComponent<SectorController>();
		game.inGameMusic = Engine.Prefab(() => {
			GameObject music = new GameObject("InGameMusic");
			music.AddComponent<GameAudio>().music = clip("music_flight");
			return music;
		}).GetComponent<GameAudio>();
		game.continueDialog = Engine.Prefab(() => {
			GameObject dialog = new GameObject("ContinueDialog");
			dialog.AddComponent<ContinueDialog>().costLabel = Scenes.label(dialog.transform, "ContinueCost");
			return dialog;
		}).GetComponent<ContinueDialog>();

		game.segmentController = obj(root.transform, "Segments").AddComponent<SegmentController>();
		// The two segments are consecutive: z 0 to 300, then 300 to 600.
		game.segmentController.segments = new TrackSegment[] {segment(game.segmentController.transform, "Segment1", 0, 300),
			segment(game.segmentController.transform, "Segment2", 300, 600)};
		game.missionController = obj(root.transform, "Mission").AddComponent<MissionController>();
		// missionIds and stories are paired by index, so both "patrol" and "convoy" use
		// "frontier".
		game.missionController.missionIds = new string[] {"patrol", "convoy"};
		game.missionController.stories = new string[] {"frontier", "frontier"};
		game.obstacleScheduler = obj(root.transform, "Obstacles").AddComponent<ObstacleScheduler>();
		game.backgroundController = obj(root.transform, "Background").AddComponent<BackgroundController>();
		game.backgroundController.backdrops = new GameObject[] {obj(game.backgroundController.transform, "zone_1"),
			obj(game.backgroundController.transform, "zone_2"), obj(game.backgroundController.transform, "zone_3")};
		// MatchRotation gets its target further down, once the player exists.
		game.backgroundController.gameObject.AddComponent<MatchRotation>();

		LaneLayout lanes = obj(root.transform, "Lanes").AddComponent<LaneLayout>();
		// Lane 0 is the centre at the origin, lane 1 is at x -3 and lane 2 at x 3. Lane 0 is the
		// one FlightProps.place reads as its reference.
		lanes.lanes = new Vector3[] {Vector3.zero, new Vector3(-3, 0, 0), new Vector3(3, 0, 0)};
		// Each Vector2 pairs two lane indices. The centre lane adjoins both side lanes, and no
		// pair here joins the two side lanes.
		lanes.adjacencies = new Vector2[] {new Vector2(0, 1), new Vector2(0, 2)};
		lanes.rotation = new int[] {0, 2, 1};
		game.laneLayouts = new LaneLayout[] {lanes};

		game.player = buildPlayer(root.transform);
		// This is the earliest point where the player's transform exists.
		game.backgroundController.GetComponent<MatchRotation>().target = game.player.transform;

		Transform hud = obj(root.transform, "HUD").transform;
		// Each HUD element keeps its sprite or label on its own object.
		Pause pause = obj(hud, "Pause").AddComponent<Pause>();
		pause.sprite = pause.gameObject.AddComponent<UISprite>();
		pause.sprite.spriteName = "pause";
		Message message = obj(hud, "Message").AddComponent<Message>();
		message.label = message.gameObject.AddComponent<UILabel>();
		WarningText warning = obj(hud, "WarningText").AddComponent<WarningText>();
		warning.label = warning.gameObject.AddComponent<UILabel>();
		Transmission transmission = obj(hud, "Transmission").AddComponent<Transmission>();
		transmission.label = transmission.gameObject.AddComponent<UILabel>();

		// A 10 x 10 x 1 box at z 4 triggers the child "UnlockControls", which carries a
		// LockControlsAction left at its default field values.
		ActionTrigger start = box(root.transform, "StartTrigger", 0, 4, new Vector3(10, 10, 1)).AddComponent<ActionTrigger>();
		start.triggerable = obj(start.transform, "UnlockControls");
		start.triggerable.AddComponent<LockControlsAction>();

		// Health and damage per obstacle: Asteroid 1/1 at z 60, Mine 1/10 at z 100, Rock 3/1 at x
		// 3 z 120, Wall 10/10 at z 140. Each counts toward its CounterJob type.
		obstacle(root.transform, "Asteroid", 0, 60, 1, 1, CounterJob.Type.destroy_asteroids);
		obstacle(root.transform, "Mine", 0, 100, 1, 10, CounterJob.Type.destroy_mines);
		obstacle(root.transform, "Rock", 3, 120, 3, 1, CounterJob.Type.destroy_asteroids);
		obstacle(root.transform, "Wall", 0, 140, 10, 10, CounterJob.Type.destroy_asteroids);

		FlightProps.place(root.transform);
	}

	/// <summary>
	/// The Player object is created with no parent, so it sits outside root. root is the parent
	/// only of AimPoint and Guide here.
	/// </summary>
	static PlayerController buildPlayer(Transform root)
	{
		GameObject go = obj(null, "Player");
		go.tag = "Player";
		PlayerController player = go.AddComponent<PlayerController>();
		player.pathFollower = go.AddComponent<PathFollower>();
		go.AddComponent<DistanceCounter>();
		player.afterburner = go.AddComponent<Afterburner>();

		player.controls = obj(go.transform, "Controls").AddComponent<TouchControls>();
		player.controls.sensitivity = 0.1f;
		player.controls.leftSound = clip("lane_left");
		player.controls.rightSound = clip("lane_right");
		player.controls.rollSound = clip("barrel_roll");

		// A 1.5 x 1 x 3 box under the controls object, named "Spaceship", the name FlightProps
		// looks up.
		GameObject ship = box(player.controls.transform, "Spaceship", 0, 0, new Vector3(1.5f, 1, 3));
		ship.tag = "SpaceshipController";
		player.spaceship = ship.AddComponent<SpaceshipController>();
		player.spaceship.pickupPoint = obj(ship.transform, "PickupPoint");
		player.spaceship.damageEffect = obj(ship.transform, "DamageEffect").AddComponent<ParticleSystem>();
		player.spaceship.explosion = asset<ParticleSystem>("Explosion");
		player.spaceship.shieldHitSound = clip("shield_hit");
		player.spaceship.hullHitSound = clip("hull_hit");
		player.spaceship.shipDisabledSound = clip("ship_disabled");
		player.spaceship.shipRestoredSound = clip("ship_restored");
		player.spaceship.shieldRestoredSound = clip("shield_restored");
		player.movement = ship.AddComponent<SpaceshipMovement>();
		ship.AddComponent<CurrentShip>();

		ShieldEffect shield = obj(ship.transform, "Shield").AddComponent<ShieldEffect>();
		shield.activateEffect = obj(shield.transform, "ShieldActivate");
		shield.activeEffect = obj(shield.transform, "ShieldActive");
		shield.destroyEffect = obj(shield.transform, "ShieldDown");
		// One smoke object per state, named for example "LowHealthSmoke".
		foreach (DisableEffect.State state in new DisableEffect.State[] {DisableEffect.State.LowHealth, DisableEffect.State.NoHealth}) {
			GameObject smoke = obj(ship.transform, state + "Smoke");
			smoke.AddComponent<ParticleSystem>();
			smoke.AddComponent<DisableEffect>().state = state;
		}
		player.afterburner.engineEffects = obj(ship.transform, "EngineFX");
		player.afterburner.afterburnerEffects = obj(ship.transform, "AfterburnerFX");

		player.weapon = obj(ship.transform, "Weapon", 0, 0, 1.5f).AddComponent<Weapon>();
		// projectiles and projectileLevels are paired by index: Laser with 2, HeavyLaser with 100.
		// The weapon starts on Laser.
		player.weapon.projectiles = new Projectile[] {projectile("Laser", 2), projectile("HeavyLaser", 3)};
		player.weapon.projectileLevels = new float[] {2, 100};
		player.weapon.projectile = player.weapon.projectiles[0];
		player.weapon.superProjectile = projectile("SuperLaser", 2);
		player.weapon.fireSound = clip("laser");
		player.weapon.superFireSound = clip("super_laser");
		player.weapon.energyCost = 3;

		FiringTarget aim = obj(go.transform, "FiringTarget").AddComponent<FiringTarget>();
		aim.controls = player.controls;
		aim.lookAheadPath = player.pathFollower;
		aim.lookAheadDistance = 40;
		// AimPoint hangs under root, not under the player, and the weapon shares it as its
		// firingTarget.
		aim.target = obj(root, "AimPoint");
		player.weapon.firingTarget = aim.target;

		// The camera sits 2 up and 6 behind the player's origin. D0 of the death path starts at
		// the same offset, and D1 moves to (6, 3, 0).
		player.gameCamera = obj(go.transform, "GameCamera", 0, 2, -6).AddComponent<GameCamera>();
		GameCamera cam = player.gameCamera;
		player.controls.gameCamera = cam;
		cam.follower = player.pathFollower;
		cam.theCamera = obj(cam.transform, "Camera").AddComponent<Camera>();
		cam.deathCamera = obj(cam.transform, "DeathCamera").AddComponent<Camera>();
		cam.dimmer = obj(cam.transform, "Dimmer");
		cam.lookTarget = new Vector3(0, 0, 10);
		cam.cameraShake = cam.gameObject.AddComponent<Shake>();
		cam.shakeAmount = 0.5f;
		cam.skewAmount = new Vector3(0.3f, 0.3f, 0);
		cam.skewDelay = 0.1f;
		cam.deathPath = obj(go.transform, "DeathPath").AddComponent<Spline>();
		obj(cam.deathPath.transform, "D0", 0, 2, -6);
		obj(cam.deathPath.transform, "D1", 6, 3, 0);
		// The afterburner receives the Camera component, not the GameCamera.
		player.afterburner.gameCamera = cam.theCamera;

		obj(root, "Guide").AddComponent<Guide>().player = player.pathFollower;
		SpeedToggle lines = obj(go.transform, "SpeedLines").AddComponent<SpeedToggle>();
		lines.objects = new GameObject[] {obj(lines.transform, "SpeedLinesSlow"), obj(lines.transform, "SpeedLinesFast")};
		// objects and speeds are paired by index: SpeedLinesSlow with 10, SpeedLinesFast with 20.
		lines.speeds = new float[] {10, 20};
		for (int i = 0; i < 3; i++) {
			// Markers 0, 1 and 2 match the three lanes of the layout.
			obj(go.transform, "LaneMarker" + i).AddComponent<LaneLayerSwap>().myLane = i;
		}
		return player;
	}

	/// <summary>
	/// The segment's Spline lives on the segment object itself, with Start and End children at
	/// local z from and to.
	/// </summary>
	static TrackSegment segment(Transform parent, string name, float from, float to)
	{
		TrackSegment segment = obj(parent, name).AddComponent<TrackSegment>();
		segment.path = segment.gameObject.AddComponent<Spline>();
		obj(segment.transform, "Start", 0, 0, from);
		obj(segment.transform, "End", 0, 0, to);
		return segment;
	}

	static Projectile projectile(string name, float size)
	{
		return Engine.Prefab(() => {
			// The box is a quarter of size in x and y and the full size in z. Laser and SuperLaser
			// become 0.5 x 0.5 x 2, and HeavyLaser 0.75 x 0.75 x 3.
			GameObject shot = box(null, name, 0, 0, new Vector3(size / 4, size / 4, size));
			Projectile p = shot.AddComponent<Projectile>();
			p.speed = 80;
			p.range = 120;
			p.hitEffect = asset<Effect>(name + "Hit");
			p.hitEffect.life = 0.5f;
			// Each projectile pools under its own name, and its hit effect prefab is named with
			// "Hit" appended.
			shot.AddComponent<PooledObject>().poolName = name;
			return shot;
		}).GetComponent<Projectile>();
	}

	static void obstacle(Transform parent, string name, float x, float z, float health, float damage, CounterJob.Type counter)
	{
		// A 2 x 2 x 2 box tagged "Obstacle".
		GameObject go = box(parent, name, x, z, new Vector3(2, 2, 2));
		go.tag = "Obstacle";
		Obstacle o = go.AddComponent<Obstacle>();
		o.health = health;
		o.damage = damage;
		o.counter = counter;
	}

	/// <summary>
	/// Like obj, but the local y is always 0 and a collider of the given size is added.
	/// </summary>
	static GameObject box(Transform parent, string name, float x, float z, Vector3 size)
	{
		GameObject go = obj(parent, name, x, 0, z);
		go.AddComponent<BoxCollider>().size = size;
		return go;
	}

	/// <summary>
	/// The position is local, so it is relative to parent; offsets given for a child move with that
	/// parent.
	/// </summary>
	static GameObject obj(Transform parent, string name, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = Scenes.child(parent, name);
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Builds a prefab holding only a T component and returns that component.
	/// </summary>
	static T asset<T>(string name) where T : Component
	{
		return Engine.Prefab(() => {
			GameObject go = new GameObject(name);
			go.AddComponent<T>();
			return go;
		}).GetComponent<T>();
	}

	static AudioClip clip(string name)
	{
		AudioClip c = new AudioClip();
		c.name = name;
		return c;
	}
}
