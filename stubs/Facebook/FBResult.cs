// Stand-in for the Facebook Unity SDK: a response body, or an error.
public class FBResult {
	private string text;
	private string error;

	public FBResult (string text, string error = null) {
		this.text = text;
		this.error = error;
	}

	public string Text {
		get { return text; }
	}

	public string Error {
		get { return error; }
	}
}
