/// <summary>
/// Kinds of notification a native client can schedule.
/// </summary>
public enum NotificationTypes
{
	Return,
	DailyReward
}
