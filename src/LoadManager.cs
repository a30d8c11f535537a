/*
 * Runs load tasks strictly in queue order. Each update processes only the front task and removes
 * it once it reports complete, so every later task waits its turn.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoadManager {

    private Queue<LoadTask> loadQueue;

    public LoadManager() {
        this.loadQueue = new Queue<LoadTask>();

    }

    public void addTask(LoadTask task) {
        this.loadQueue.Enqueue(task);
    }

    public bool isComplete() {

        return(this.loadQueue.Count <= 0);
    }

    public void update() {
        if(this.loadQueue.Count > 0) {
            LoadTask task = this.loadQueue.Peek();

            // A task that is not yet complete is processed again on the next update.
            task.process();

            if(task.isComplete()) {
                this.loadQueue.Dequeue();
            }
        }
    }
}
