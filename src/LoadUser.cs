/*
 * Load task. On its first call, and only when doLogin is set, it logs the current user in and, if
 * resetOnLoad is set, resets that user. It then polls until the user is logged in.
 */
using AppPrefs;
using UnityEngine;

public class LoadUser : LoadTask {

    public static bool doLogin = false;
    public static bool resetOnLoad = false;

    private bool started;

    public LoadUser() {
        
    }

    public override void process () {

        if (!started){
            if (doLogin){

                Debug.Log ("Logging In");

                User.getCurrent().logIn ();

                if (resetOnLoad){
                    Debug.Log ("Resetting Player");
                    User.getCurrent().reset ();
                }
            }

            started = true;
        }

        // Without doLogin it completes at once. On completion it fills jobs for players past the
        // intro and builds the current social user.
        this.complete = !doLogin || User.getCurrent().isLoggedIn();

        if (this.complete) {
            Player player = Player.getCurrent();

            if (Tutorials.isIntroComplete(player)) {
                Job.playerFillJobs(player);
            }

            SocialUser.buildCurrent();
        }
    }
}
