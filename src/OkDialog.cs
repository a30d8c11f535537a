/*
 * A GenericDialog that closes itself on click.
 */
using UnityEngine;

public class OkDialog : GenericDialog {

	void OnClick () {
		close();
	}
}
