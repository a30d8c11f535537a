/*
 * Spawns each ship's prefab from Resources/Ships in a row along negative x, spacing apart, each
 * spinning through SimpleSpinning. setPosition slides the row from its start position by a
 * fraction of its length so it follows the carousel scroll. getShipAt returns the model at a
 * carousel index.
 */
using UnityEngine;
using System.Collections.Generic;

public class SlidingShipDisplay : MonoBehaviour {

	public float spacing = 5;
	public float spinSpeed = 20;
	
	/// <summary>
	/// Stored as a float so the product in setPosition stays in floating point; it equals the
	/// number of spawned models.
	/// </summary>
	private float shipCount;
	private Vector3 startPos;
	
	private List<GameObject> shipList;

	// Use this for initialization
	void Start () {	
		shipCount = 0;
		shipList = new List<GameObject>();
		startPos = transform.localPosition;
		string[] keys = Spaceship.getAllKeys();
		foreach(string key in keys){
			Spaceship s = Spaceship.get(key);
			GameObject g = Instantiate(Resources.Load("Ships/" + s.prefab)) as GameObject;
			
			// The rotation is saved before reparenting and restored afterwards so the prefab keeps
			// its local rotation under the new parent.
			Quaternion rot = g.transform.localRotation;
			g.transform.parent = transform;
			g.transform.localPosition = new Vector3(-shipCount * spacing, 0, 0);
			g.transform.localRotation = rot;
	
			g.AddComponent<SimpleSpinning>();
			g.GetComponent<SimpleSpinning>().yRotationSpeed = spinSpeed;
            shipList.Add(g);
			shipCount++;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void setPosition(float amt){
		transform.localPosition = startPos + Vector3.right * spacing * shipCount * amt;
	}
	
	public GameObject getShipAt(int index){
		return shipList[index];
	}
}
