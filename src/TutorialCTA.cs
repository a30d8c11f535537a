/*
 * Every frame counts the listed tutorial hooks the player hasn't completed and hides the container
 * at zero. It shows either that count or the localized tutorial_cta text.
 */
using UnityEngine;

public class TutorialCTA : MonoBehaviour {
	public Tutorials.Hook[] tutorials;
	
	public bool showCount;
	
	public GameObject container;
	public UILabel text;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		int count = 0;
		Player p = Player.getCurrent();
		foreach(Tutorials.Hook h in tutorials){
			if(!Tutorials.tutorialComplete(p, h)){
				count++;
			}
		}
		
		
		container.SetActive(count > 0);
		text.text = showCount ? count.ToString() : Loc.t("tutorial_cta");
	}
}
