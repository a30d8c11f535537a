/*
 * Runs one flight scene. Awake resets GameState and publishes the static instance, Start loads
 * game data and restores normal time, and the first Update with autoStart set calls doStart to
 * hand the player its lanes and start flight. doDisable arms a countdown, after which Update
 * either shows a continue dialog or calls endGame. endGame arms a timer that loads the results
 * scene when it runs out. pause and unpause freeze and restore Time.timeScale.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class GameSceneController : MonoBehaviour
{
    public GameAudio inGameMusic;

    /// <summary>
    /// Static, so a loader can clear it before this scene loads. When it is true, the first Update
    /// clears it and calls doStart exactly once.
    /// </summary>
    public static bool autoStart = true;

    public ContinueDialog continueDialog;
    public float restartDelay = 3f;
    public string resultsScreen = "ResultsScreen";
    public float continueDialogDelay = 2f;

	private bool restarting;
	private float restartTimer;

	private bool paused;

    public SegmentController segmentController;
    public MissionController missionController;
    public SectorController sectorController;
    public LaneLayout[] laneLayouts;
    public PlayerController player;
    public ObstacleScheduler obstacleScheduler;
    public BackgroundController backgroundController;

    //The current key in laneLayouts
    private int currentLayout;

    //Static Access
    public static GameSceneController instance;

    //Continue Interface
    private float continueCountdown;

    /// <summary>
    /// Resetting here, in Awake, lets Start and later code in the scene read fresh run values. It
    /// also sets the instance that find returns.
    /// </summary>
    void Awake()
    {
        GameState.reset();
        instance = this;
    }

	void Start ()
	{
		Application.targetFrameRate = 60;

		if(player == null) {
			player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
		}

        GameData.load();

        Time.timeScale = 1f;
    }

    // Update is called once per frame
    void Update()
    {
        if(autoStart) {
            autoStart = false;
            doStart();
        }

		// After endGame, counts restartTimer down by frame time and loads the results scene once
		// it drops below zero.
		if (restarting) {
			restartTimer -= Time.deltaTime;
			if(restartTimer < 0f) {
				doEnd();
			}
		}

        // Manage Continuation
        // Give 2 seconds to show fancy animation. Then continue
        if (this.continueCountdown > 0) {
            continueCountdown -= Time.deltaTime;
            // Acts only on the frame the countdown crosses zero. It shows a continue dialog if a
            // continue is allowed, and otherwise ends the game with the destroyed broadcast.
            if (continueCountdown <= 0) {
                if (ContinueDialog.canContinue()) {
                    var dialog = (ContinueDialog)Instantiate(this.continueDialog);
                    GenericDialog.show(dialog);
                } else {
                    endGame();
                }
            }
        }
    }

    public void endGame(bool instant = false)
    {
        // An instant end skips the ShipDestroyed broadcast and leaves only 0.1 s before the
        // results scene. Otherwise the wait is restartDelay, 3 s by default.
        if(instant) {
            restartTimer = 0.1f;
        }
        else {
            player.BroadcastMessage("ShipDestroyed");
            restartTimer = restartDelay;
        }

        restarting = true;
    }

    private void doEnd()
    {
        Application.LoadLevel(resultsScreen);
    }

    public void doDisable()
    {
        GameState.alive = false;
        this.player.BroadcastMessage("ShipDisabled");
        this.continueCountdown = this.continueDialogDelay;

        if (!Tutorials.isIntroComplete(Player.getCurrent())) {
            Transmission.characterDialog("lieutenant", "tutorial_end", 20f);
        }
    }

    public void doContinue()
    {
        GameState.addToCounter(CounterJob.Type.use_continue, 1);
        this.player.BroadcastMessage("ShipRestored");
    }

    //Used to start flight
    public void doStart()
    {
        GameState.preflight = false;

        this.player.setLanes(getCurrentLayout());
        Instantiate(inGameMusic);

        this.player.BroadcastMessage("FlightStart");
        BroadcastMessage("FlightStart");

        Track.instance.flightStart(GameState.tutorial);
    }

	public void pause() {
		if(!paused) {
			Debug.Log("Game Paused.");
			paused = true;
			Time.timeScale = 0f;
		}
	}

	public void unpause() {
		if(paused) {
			Debug.Log("Game Unpaused.");
			paused = false;
			Time.timeScale = 1f;
		}
	}

    public bool isPaused()
    {
        return paused;
    }

    public void useLayout(int layoutNum)
    {
        currentLayout = layoutNum;
    }

    public LaneLayout getCurrentLayout()
    {
        // Indexes laneLayouts directly with the value from useLayout; an index outside the array
        // throws.
        return(laneLayouts[currentLayout]);
    }

    public static GameSceneController find()
    {
        return instance;
    }
}
