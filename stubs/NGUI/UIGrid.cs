// Stand-in for NGUI: a grid that sorts its children by name and lays them out top to bottom.
using UnityEngine;
using System.Collections.Generic;

public class UIGrid : MonoBehaviour {
	public float cellHeight = 200f;

	public void Reposition () {
		List<Transform> children = new List<Transform>();
		foreach (Transform child in transform) {
			children.Add(child);
		}
		// Stable sort, ordinal, so equal names keep their order.
		List<Transform> sorted = new List<Transform>(children);
		for (int i = 1; i < sorted.Count; i++) {
			Transform t = sorted[i];
			int j = i - 1;
			while (j >= 0 && string.CompareOrdinal(sorted[j].name, t.name) > 0) {
				sorted[j + 1] = sorted[j];
				j--;
			}
			sorted[j + 1] = t;
		}
		for (int i = 0; i < sorted.Count; i++) {
			sorted[i].localPosition = new Vector3(0, -i * cellHeight, 0);
		}
	}
}
