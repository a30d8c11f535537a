/*
 * Button that switches the given panel to the configured tab on click.
 */
using UnityEngine;

public class PaintTabButton : MonoBehaviour {
	public PaintPanel.Tab tab;
	public PaintPanel panel;
	
	private void OnClick(){
		panel.setTab(tab);
	}
}
