using UnityEngine;

/// <summary>
/// Loads sceneName once waitTime seconds have passed.
/// </summary>
public class WaitAndSwitch : MonoBehaviour {

    private float timePassed;

    public float waitTime = 2;

    public string sceneName = "GameLoad";
    // Use this for initialization
    void Start () {
        timePassed = 0;
    }
	
	// Update is called once per frame
    void Update () {

        timePassed += Time.deltaTime;

        if (timePassed > waitTime) {
            // Called on every frame after the wait until the scene changes.
            Application.LoadLevel(sceneName);
        }

	
	}
}
