/// <summary>
/// Names the dialog moments of a mission: start, success and fail.
/// </summary>
public class Dialog {

	public enum MissionDialog {
		start,
		success,
		fail
	}
}
