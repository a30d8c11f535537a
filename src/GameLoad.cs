using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Start component of the "GameLoad" scene. Runs the load tasks in order, one per frame at most,
/// until the menu is up and the flight scene waits behind it.
/// </summary>
public class GameLoad : MonoBehaviour {

	public string menuName = "MainMenu";

	private LoadManager manager;
	private List<LoadTask> tasks;
	private int current;
	private int announced = -1;

	void Start () {
		GameData.load();

		manager = new LoadManager();
		tasks = new List<LoadTask>();

		tasks.Add(new LoadUser());
		tasks.Add(new LoadGameData());
		// Tracking, the store and Facebook make lasting objects, so they run once per process.
		if (!isLive(GlobalState.track)) {
			tasks.Add(new LoadTracking());
		}
		if (!isLive(GlobalState.storeManager)) {
			tasks.Add(new LoadStore());
		}
		if (GlobalState.fb == null) {
			tasks.Add(new LoadFacebook());
		}
		tasks.Add(new LoadPlatform());
		tasks.Add(new LoadFlight());
		tasks.Add(new LoadMenu(menuName));
		tasks.Add(new LoadTime());

		foreach (LoadTask task in tasks) {
			manager.addTask(task);
		}
	}

	void Update () {
		if (manager == null || manager.isComplete()) {
			return;
		}

		if (announced != current) {
			announced = current;
			Debug.Log("Loading: " + tasks[current].GetType().Name);
		}

		manager.update();

		if (tasks[current].isComplete()) {
			current++;
			if (manager.isComplete()) {
				Debug.Log("Loaded " + current + "/" + tasks.Count);
			}
		}
	}

	// A kept object destroyed by the engine counts as gone.
	private static bool isLive(object service) {
		Object unityObject = service as Object;
		if ((object)unityObject != null) {
			return unityObject != null;
		}
		return service != null;
	}
}
