/*
 * Keeps app-wide settings and service clients in static fields. loadSettings copies the audio,
 * music and lefty flags from the current player. saveSettings writes those flags back to the
 * player and then persists the current user. The client fields are assigned by the load tasks,
 * such as storeManager, track and cheevos.
 */
using UnityEngine;

public class GlobalState
{
    public static bool audioEnabled = true;
    public static bool musicEnabled = true;

    public static bool leftyMode;

    public static bool playIntroTutorial = true;
    public static bool enableTutorials;

    public static IStoreManager storeManager;
    public static LeaderboardManager leaderboardManager;
    public static INativeClient platformClient;
    public static FBSocialClient fb;
    public static IAnalyticsClient track;
    public static IAchievementsClient cheevos;

    public static void loadSettings()
    {
        Player player = Player.getCurrent();
        audioEnabled = player.getAudioEnabled();
        musicEnabled = player.getMusicEnabled();
        leftyMode = player.isLefty();
    }

    public static void saveSettings()
    {
        Player player = Player.getCurrent();
        player.setAudioEnabled(audioEnabled);
        player.setMusicEnabled(musicEnabled);
        player.setLefty(leftyMode);

        User.getCurrent().persist();
    }

}
