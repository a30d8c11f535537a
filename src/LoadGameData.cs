/*
 * Load task that copies player settings into GlobalState and completes immediately.
 */
using UnityEngine;

public class LoadGameData : LoadTask {

    public LoadGameData() {
        
    }

    public override void process () {
        GlobalState.loadSettings();

        this.complete = true;
    }
}
