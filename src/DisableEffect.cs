/*
 * Turns this object's particle emission on while health meets the chosen threshold: at most 1 for
 * LowHealth, or at most 0 for NoHealth. Otherwise it turns emission off and clears the live
 * particles.
 */
using UnityEngine;

public class DisableEffect : MonoBehaviour {

	public enum State
	{
		LowHealth,
		NoHealth
	}

	public State state;

	private bool currentState = true;

	// Use this for initialization
	void Start () {
		particleSystem.enableEmission = false;
		particleSystem.Clear();
	}
	
	// Update is called once per frame
	void Update () {
		if (state == State.LowHealth)
		{
			updateState(GameState.health <= 1f);
		}

		if (state == State.NoHealth)
		{
			updateState(GameState.health <= 0);
		}
	}

	private void updateState(bool nextState)
	{
		if (nextState != currentState)
		{
			currentState = nextState;

			particleSystem.enableEmission = currentState;
			if (!currentState)
			{
				particleSystem.Clear();
			}
		}
	}
}
