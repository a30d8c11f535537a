/*
 * Load task that completes once three real-time seconds have passed since construction, unaffected
 * by timeScale.
 */
using UnityEngine;

public class LoadTime : LoadTask {

    private float timeStart;

    public LoadTime() {
        this.timeStart = Time.realtimeSinceStartup;
    }

    public override void process() {
        this.complete = Time.realtimeSinceStartup > 3 + timeStart;
    }
}
