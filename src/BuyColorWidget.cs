using UnityEngine;

/// <summary>
/// Shows the premium cost of an unowned colour; a click buys it through the paint panel.
/// </summary>
public class BuyColorWidget : MonoBehaviour {

	public UILabel costLabel;
	public PaintPanel paintPanel;

	private PaintSwatch swatch;

	public void setSwatch(PaintSwatch s) {
		swatch = s;
		costLabel.text = s.getColor().cost.ToString();
	}

	void OnClick () {
		if(swatch != null) {
			paintPanel.buyColor(swatch);
		}
	}
}
