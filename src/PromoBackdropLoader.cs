/*
 * Additively loads the named background scene and hides backgroundTarget, then shows the target
 * again once loadTime seconds have passed; on destroy it also removes the registered
 * PromoBackdrop.
 */
using UnityEngine;

public class PromoBackdropLoader : MonoBehaviour {
	
	public string background;
	public GameObject backgroundTarget;
	public float loadTime = 1;

	// Use this for initialization
	void Start (){
		if(background.Length > 0){
            Application.LoadLevelAdditive(background);
			backgroundTarget.SetActive(false);
		}
    }
	
	// Update is called once per frame
	void Update () {
		// The countdown runs even when no background was loaded, so the target is activated in
		// either case.
		if(loadTime > 0){
			loadTime -= Time.deltaTime;
			if(loadTime <= 0){
				backgroundTarget.SetActive(true);
			}
		}
	}
	
	void OnDestroy() {
		if(PromoBackdrop.instance != null){
            Destroy(PromoBackdrop.instance.gameObject);
        }
	}
}
