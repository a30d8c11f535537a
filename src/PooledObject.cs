using UnityEngine;

public class PooledObject : MonoBehaviour {
	
    public string poolName;
	private bool initialized;

	void Start() {
		// Sends Restart only if Get has not already done so, so scene-placed objects initialize
		// exactly once.
		if(!this.initialized) {
			this.BroadcastMessage("Restart", SendMessageOptions.DontRequireReceiver );
		}
	}
	// Return an object from a pool
	public PooledObject GetFromPool() {
		return(ObjectPool.getInstance().Get(this));
    }

	// Put an object into pools
	public void Relinquish() {
		ObjectPool.getInstance().Relinquish(this);
    }

	void Restart() {
		this.initialized = true;
	}
}
