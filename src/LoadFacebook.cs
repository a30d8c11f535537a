/*
 * Load task, polled until ready. The first call creates the social NPCs and starts initializing a
 * new FBSocialClient, and later calls only check it. The task completes on the call where the
 * client reports initialized, after creating the leaderboard manager and giving it its data
 * source.
 */
using UnityEngine;

public class LoadFacebook : LoadTask {
        
    private bool loading;

    public LoadFacebook() {
        
    }

    public override void process () {
        if (!this.loading) {
            NPCManager.createSocialNPCs();
        }
        if (!this.loading) {
            GlobalState.fb = new FBSocialClient();
            GlobalState.fb.initialize();
            this.loading = true;
        }

        if (GlobalState.fb.isInitialized()) {
            LeaderboardManager.create();
            GlobalState.leaderboardManager.setData(new FBApp42Leaderboard());
            this.complete = true;
        }
    }
}
