/*
 * Contract for scheduling typed notifications at a time and clearing them.
 */
using System;

public interface INativeClient {
	void scheduleNotif(NotificationTypes type, string msg, DateTime time);
	void clearNotifs();
}
