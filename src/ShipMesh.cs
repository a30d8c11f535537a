using UnityEngine;

public class ShipMesh : MonoBehaviour {

	public enum EngineState { Boost, Normal, Off }

	public GameObject cargoPickup;
	public GameObject boostEngines;
	public GameObject normalEngines;

	private bool stateSet;
	private EngineState engineState;

	/// <summary>
	/// Called every frame; only a change of state touches the engines.
	/// </summary>
	public void setEngineState(EngineState state) {
		if(!stateSet || state != engineState) {
			stateSet = true;
			engineState = state;
			if(boostEngines != null) {
				boostEngines.SetActive(state == EngineState.Boost);
			}
			if(normalEngines != null) {
				normalEngines.SetActive(state == EngineState.Normal);
			}
		}
	}
}
