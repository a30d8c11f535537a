/*
 * Load task that creates a tracking object that survives scene loads, attaches a FlurryClient and
 * stores it as GlobalState.track, completing in one call.
 */
using UnityEngine;

public class LoadTracking : LoadTask {

    public LoadTracking() {
        
    }

    public override void process () {
        GameObject trackObject = new GameObject();
        GameObject.DontDestroyOnLoad(trackObject);
        trackObject.name = "Track Client";
        trackObject.AddComponent<FlurryClient>();

        GlobalState.track = trackObject.GetComponent<FlurryClient>();

        this.complete = true;
    }
}
