// The host's part: the scenes and prefabs the game loads by name, built as a scene file would build them.
using UnityEngine;

/// <summary>
/// Registers a builder per scene name with Engine; each builder makes a root object with its start
/// component and sets its fields, such as the next scene or the result labels. The flight and menu
/// scenes register through their own classes.
/// </summary>
public static class Scenes
{
	public static void register()
	{
		Engine.RegisterScene("Splash", () => {
			new GameObject("Splash").AddComponent<WaitAndSwitch>().sceneName = "GameLoad";
		});
		Engine.RegisterScene("GameLoad", () => {
			new GameObject("GameLoad").AddComponent<GameLoad>().menuName = "MainMenu";
		});
		Engine.RegisterScene("ResultsScreen", () => {
			ResultsScreen results = new GameObject("ResultsScreen").AddComponent<ResultsScreen>();
			results.scoreLabel = label(results.transform, "ResultsScore");
			results.coinsLabel = label(results.transform, "ResultsCoins");
			results.distanceLabel = label(results.transform, "ResultsDistance");
		});
		FlightScene.register();
		MenuScenes.register();
	}

	public static GameObject child(Transform parent, string name)
	{
		GameObject go = new GameObject(name);
		// A null parent leaves the new object at the scene root.
		go.transform.parent = parent;
		return go;
	}

	public static UILabel label(Transform parent, string name)
	{
		return child(parent, name).AddComponent<UILabel>();
	}
}
