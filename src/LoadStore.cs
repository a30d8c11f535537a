/*
 * Load task that completes in one call. It creates a StoreManager object that survives scene
 * loads, attaches an IOSStoreManager, stores it in GlobalState and initializes it. If no store
 * manager is found, it attaches a DebugStoreManager and uses that instead.
 */
using UnityEngine;

public class LoadStore : LoadTask {

    public LoadStore() {
        
    }

    public override void process () {
        GameObject store = new GameObject();
        UnityEngine.GameObject.DontDestroyOnLoad(store);
        store.name = "StoreManager";

        IOSNative.instance.Init();
        store.AddComponent<IOSStoreManager>();
        GlobalState.storeManager = store.GetComponent<IOSStoreManager>();

        GlobalState.storeManager.initialize();

        if(GlobalState.storeManager == null) {
            store.AddComponent<DebugStoreManager>();
            GlobalState.storeManager = store.GetComponent<DebugStoreManager>();
        }

        this.complete = true;
    }
}
