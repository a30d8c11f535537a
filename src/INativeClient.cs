using System;

public interface INativeClient {
	void showRateMe();
	void scheduleNotif(NotificationTypes type, string msg, DateTime time);
	void clearNotifs();
}
