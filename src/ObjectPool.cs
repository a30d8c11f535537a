using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A singleton pool keyed by poolName. Inactive objects are kept under a holder that persists
/// across scenes.
/// </summary>
public class ObjectPool {

    private static ObjectPool instance = null; // Single instance of Pool
    private Dictionary<string, Queue<PooledObject>> pools; // All the queued objects
    private GameObject holder; // Pool holder in case we want a refactor

    // Init
    public ObjectPool() {
        this.setUp();
    }

    // Static singleton implementation
    public static ObjectPool getInstance() {
        if (instance == null) {
            instance = new ObjectPool();
        }

        return instance;
    }

    /// <summary>
    /// Destroying the holder also destroys every pooled object. The next getInstance builds a new
    /// pool.
    /// </summary>
    public static void reset() {
        if(instance != null) {
            instance.cleanUp();

        }
        instance = null;
    }

    // Actual init
    private void setUp(){
        pools = new Dictionary<string, Queue<PooledObject>> ();
        holder = new GameObject("PoolHolder");
        UnityEngine.GameObject.DontDestroyOnLoad(holder);
    }

    // Actual Cleanup
    public void cleanUp() {
        GameObject.Destroy(this.holder);
    }
    
    // Gets a queued object and instantiates a new one if none exist
    public PooledObject Get(PooledObject p) {
        string poolName = p.poolName;
        PooledObject retVal;

        // All objects with the same poolName share one queue, so a poolName must stand for a
        // single prefab.
        if (!pools.ContainsKey(poolName)){
            retVal = GameObject.Instantiate(p) as PooledObject;
        }
        else if (pools[poolName].Count <= 0){
            retVal = GameObject.Instantiate(p) as PooledObject;
        }
        else{
            retVal = pools[poolName].Dequeue ();
        }
		
		// Restart is broadcast on every Get, new or reused, so reused objects reset their state.
		retVal.gameObject.SetActive(true);
		retVal.BroadcastMessage("Restart", SendMessageOptions.DontRequireReceiver);

        return retVal;
    }

    // Release a pooled object into the relevant queue
    public void Relinquish(PooledObject p) {
        // Reparenting to the holder keeps the object alive when its old parent's scene unloads.
        p.transform.parent = holder.transform;
        p.BroadcastMessage("OnRelinquish", SendMessageOptions.DontRequireReceiver);
		p.gameObject.SetActive(false);

        string poolName = p.poolName;

        // Queues are created on the first release and have no size cap.
        if (!pools.ContainsKey(poolName)){
            pools[poolName] = new Queue<PooledObject>();
        }

        pools[poolName].Enqueue(p);
    }

    // Call destroy or relinquish depending on pooling
    public static void Destroy(GameObject obj) {
        // Objects without PooledObject are destroyed outright.
        PooledObject pooled = obj.GetComponent<PooledObject>();

        if(pooled == null) {
            GameObject.Destroy(obj);
        }
        else {
            pooled.Relinquish();
        }
    }
}
