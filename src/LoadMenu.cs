/*
 * Load task that records the menu visit and starts loading the menu scene additively, once. It
 * completes when Menu reports this menu name as loaded.
 */
using UnityEngine;

public class LoadMenu : LoadTask {

    private string menuName;
    private bool started = false;

    public LoadMenu(string menu) {
        menuName = menu;
    }
    public override void process() {

        if(!started) {
            Track.instance.visitMenu(menuName);
            Application.LoadLevelAdditiveAsync(this.menuName);
            started = true;
        }

        if(Menu.loadedMenuName == menuName) {
            this.complete = true;
        }
    }
}
