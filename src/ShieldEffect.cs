/*
 * A three-state visual for the shield, driven by GameState.shieldCharge once preflight is over. A
 * full charge starts the activate effect, which becomes the active effect after activateTime. Any
 * drop below 1 shows the destroy effect. changeState enables exactly one of the three effect
 * objects and sends it Play.
 */
using UnityEngine;

public class ShieldEffect : MonoBehaviour
{
	private enum State
	{
		activate,
		active,
		destroy
	}

	public GameObject activateEffect;
	public GameObject activeEffect;
	public GameObject destroyEffect;

	public float activateTime = 1f;
	private float timeToActive;

	/// <summary>
	/// Starting in destroy with no effect shown means the first full charge plays the activate
	/// effect.
	/// </summary>
	private State state = State.destroy;

	// Use this for initialization
	void Start ()
	{
		activateEffect.SetActive(false);
		activeEffect.SetActive(false);
		destroyEffect.SetActive(false);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (! GameState.preflight)
		{
			switch (state)
			{
			case State.activate:
				// A charge drop during the activation delay goes straight to destroy without ever
				// showing the active effect.
				if (GameState.shieldCharge < 1f)
				{
					changeState(State.destroy);
				}
				else
				{
					if (timeToActive > 0f)
					{
						timeToActive -= Time.deltaTime;
					}
					else
					{
						changeState(State.active);
					}
				}
				break;
				
			case State.active:
				if (GameState.shieldCharge < 1f)
				{
					changeState(State.destroy);
				}
				break;
				
			case State.destroy:
				if (GameState.shieldCharge >= 1f)
				{
					changeState(State.activate);
				}
				break;
			}
		}
	}

	private void changeState(State newState)
	{
		if (state != newState)
		{
			state = newState;
			if (state == State.activate)
			{
				// The timer is reset only when entering activate, so every re-entry waits the full
				// delay.
				timeToActive = activateTime;
			}

			activateEffect.SetActive(false);
			activeEffect.SetActive(false);
			destroyEffect.SetActive(false);

			GameObject newActive;
			switch (state)
			{
			case State.activate: newActive = activateEffect; break; 
			case State.active: newActive = activeEffect; break; 
			default: newActive = destroyEffect; break; 
			}

			newActive.SetActive(true);
			newActive.BroadcastMessage("Play", SendMessageOptions.DontRequireReceiver);
		}
	}
}
