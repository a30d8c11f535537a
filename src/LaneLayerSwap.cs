/*
 * Shows this indicator only while the ship's local position is within 0.1 units of this object's
 * lane position in the current layout. It keeps the object on its starting layer in that case and
 * moves it to the TransparentFX layer otherwise.
 */
using UnityEngine;

public class LaneLayerSwap : MonoBehaviour
{
	public int myLane;
	
	private int hiddenLayer;
	private int showLayer;

	private int lastLane = -1;

	// Use this for initialization
	void Start ()
	{
		showLayer = gameObject.layer;
		hiddenLayer = LayerMask.NameToLayer("TransparentFX");
	}
	
	// Update is called once per frame
	void Update ()
	{
		GameSceneController gsc = GameSceneController.find();
		int current = gsc.player.controls.getCurrentLane();

		// if the ship is at our lane, we will show the indicator
			float dist = Vector3.Distance(gsc.player.controls.transform.localPosition, gsc.getCurrentLayout().LanePosition(myLane, 0));
			if (dist <= 0.1f)
			{
				gameObject.layer = showLayer;
			}
			else
			{
				gameObject.layer = hiddenLayer;
			}
	}
}
