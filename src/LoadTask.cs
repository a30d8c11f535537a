/*
 * Base for load steps: LoadManager calls process repeatedly until a subclass sets complete.
 */
using UnityEngine;

abstract public class LoadTask {

    protected bool complete;

    protected LoadTask() {
        
    }

    public bool isComplete() {
        return(this.complete);
    }

    abstract public void process();
}
