using UnityEngine;

/// <summary>
/// Picks the flight's mission while the scene starts. The mission's actions read it in their Start,
/// so the id and story are only answered until the first frame has run.
/// </summary>
public class MissionController : MonoBehaviour {

	public string[] missionIds = new string[0];
	/// <summary>
	/// Parallel to missionIds: the story each mission belongs to.
	/// </summary>
	public string[] stories = new string[0];

	private bool generating;
	private string missionId;
	private string story;

	void Awake () {
		generating = true;
		if(missionIds.Length > 0) {
			int i = Random.Range(0, missionIds.Length);
			missionId = missionIds[i];
			if(i < stories.Length) {
				story = stories[i];
			}
		}
		Debug.Log("Generating mission: " + missionId);
	}

	// Update is called once per frame
	void Update () {
		if(generating) {
			generating = false;
			LoadFlight.generatorComplete = true;
		}
	}

	public bool isGeneratingMission() {
		return generating;
	}

	public string getGeneratingMisssionId() {
		return generating ? missionId : null;
	}

	public string getGenerationStory() {
		return generating ? story : null;
	}
}
