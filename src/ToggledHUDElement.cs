using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A HUD part that ToggleHUDAction can show or hide by name; target defaults to this object.
/// </summary>
public class ToggledHUDElement : MonoBehaviour {

	public string toggleName;
	public GameObject target;

	private static List<ToggledHUDElement> elements = new List<ToggledHUDElement>();

	void Awake () {
		elements.Add(this);
	}

	void OnDestroy () {
		elements.Remove(this);
	}

	public static void setToggle(string name, bool enabled) {
		Debug.Log("HUD toggle " + name + (enabled ? " on" : " off"));
		foreach(ToggledHUDElement e in elements.ToArray()) {
			if(e != null && e.toggleName == name) {
				GameObject g = e.target != null ? e.target : e.gameObject;
				g.SetActive(enabled);
			}
		}
	}
}
