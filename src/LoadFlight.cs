/*
 * Load task. The first call resets GameState, clears autoStart so the scene does not launch flight
 * on its own, and starts loading Main additively. It completes once both static flags have been
 * set true.
 */
using UnityEngine;

public class LoadFlight : LoadTask {

    private bool started;

    /// <summary>
    /// Clears both static flags, so each new load waits for them again.
    /// </summary>
    public LoadFlight() {
        generatorComplete = false;
        segmentComplete = false;
    }

    public static bool segmentComplete = false;

    public static bool generatorComplete = false;

    public override void process() {
        if (!this.started)
        {
            GameState.reset();

            GameSceneController.autoStart = false;
            Application.LoadLevelAdditiveAsync("Main");

            this.started = true;
        }
        
        if(generatorComplete && segmentComplete)
        {
            this.complete = true;
        }
    }
}
