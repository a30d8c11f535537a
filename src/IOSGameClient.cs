/*
 * Implements the native hooks for iOS: opening the store rating page, and scheduling and clearing
 * local notifications.
 */
using UnityEngine;
using System;

public class IOSGameClient: INativeClient {
	
	public IOSGameClient() {
		
	}

	public void showRateMe() {
		Application.OpenURL("itms-apps://itunes.apple.com/app/YOUR_APP_STORE_ID"); 
	}
	
	/// <summary>
	/// Every notification sets the badge to 1 and plays the default sound, whatever its type.
	/// </summary>
	public void scheduleNotif(NotificationTypes type, string msg, DateTime time) {
		NotificationServices.ScheduleLocalNotification(new LocalNotification{fireDate = time, alertBody = msg, soundName=LocalNotification.defaultSoundName, applicationIconBadgeNumber= 1});
	}
	
	/// <summary>
	/// Presents an immediate notification whose badge number is the negative of the local
	/// notification count, then cancels scheduled notifications and clears delivered ones.
	/// </summary>
	public void clearNotifs() {
		NotificationServices.PresentLocalNotificationNow(new LocalNotification {
			applicationIconBadgeNumber = -NotificationServices.localNotificationCount,
			fireDate = DateTime.Now
		});
		NotificationServices.CancelAllLocalNotifications();
		NotificationServices.ClearLocalNotifications();
	}
}
