/*
 * Load task that completes in one call. It connects the platform game client if an account is
 * connected, and registers that client as secondary leaderboard and as achievements client. It
 * then sets the native client and initializes ads.
 */
using UnityEngine;

public class LoadPlatform : LoadTask {
    
    public LoadPlatform() {
        
    }

    public override void process () {

        if(GameCenterClient.isAccountConnected()) {
            GameCenterClient.connect();
        }

        GameCenterClient gameCenterClient = new GameCenterClient();

        GlobalState.leaderboardManager.setSecondaryLeaderboard(gameCenterClient);

        GlobalState.cheevos = gameCenterClient;
        GlobalState.platformClient = new IOSGameClient();

        AdManager.instance.initialize();

        this.complete = true;
    }
}
