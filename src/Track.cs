/// <summary>
/// Analytics access point. LoadTracking fills GlobalState.track; everything reports through here.
/// </summary>
public class Track {

	public static IAnalyticsClient instance {
		get { return GlobalState.track; }
	}
}
