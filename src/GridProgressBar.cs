/*
 * Shows the first amount cells: 3 of 5 lit for 3, none at 0.
 */
using UnityEngine;

public class GridProgressBar : MonoBehaviour {

	public GameObject[] cells;

	public void setProgress(int amount) {
		for(int i = 0; i < cells.Length; i++) {
			cells[i].SetActive(i < amount);
		}
	}
}
