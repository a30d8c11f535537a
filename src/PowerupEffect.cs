/*
 * Each frame keeps the target object active exactly while the chosen powerup bonus is active.
 */
using UnityEngine;

public class PowerupEffect : MonoBehaviour
{
	public Powerup.Type powerup;
	public GameObject target;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		target.SetActive(GameState.isBonusActive(powerup));
	}
}
