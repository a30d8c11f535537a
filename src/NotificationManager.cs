/*
 * Rebuilds the platform's local notifications. updateNotifs clears all scheduled ones, then,
 * unless the player's disable flag is set, schedules a localized return reminder about 36 hours
 * ahead and at most one daily-bonus reminder for today. Enablement is stored inverted, as a player
 * unlock flag.
 */
using UnityEngine;
using System;

public class NotificationManager
{
	private const string DISABLE_NOTIFS = "disable_notifs";
	private const int RETURN_TIME = 36; // hours
	private const int DAILY_BONUS_TIME = 20; // hours
	private const int EARLY_HOUR = 10;
	private const int LATE_HOUR = 21;
	
	public static void updateNotifs()
	{
		if (GlobalState.platformClient != null)
		{
			GlobalState.platformClient.clearNotifs();

			if (notifsEnabled())
			{
				scheduleReturn();
				scheduleDailyReward();
			}
		}
	}

	public static void enableNotifs(bool allow)
	{
		Player.getCurrent().setUnlock(DISABLE_NOTIFS, !allow);
	}

	public static bool notifsEnabled()
	{
		return !Player.getCurrent().checkUnlock(DISABLE_NOTIFS);
	}

	private static void scheduleReturn()
	{
		// generousTime pushes a time outside 10:00–21:59 forward in 10-minute steps. For example,
		// 02:15 becomes 10:05 and 22:00 becomes 10:00.
		DateTime notifTime = generousTime(DateTime.Now.AddHours(RETURN_TIME));
		string[] returnPhrases = new string[]
		{
			"notifs_return_1",
			"notifs_return_2",
		};
		int r = UnityEngine.Random.Range(0, returnPhrases.Length);
		string notif = Loc.t(returnPhrases[r]);

		GlobalState.platformClient.scheduleNotif(NotificationTypes.Return, notif, notifTime);
	}

	private static void scheduleDailyReward()
	{
		Player player = Player.getCurrent();

		DateTime now = DateTime.Now;
		DateTime todayBonusTime = DateTime.Today.AddHours(DAILY_BONUS_TIME);

		// Only schedule ONE notif, for today's bonus time.
		if (player.getDailyCounter("daily_bonus") < 5 && now < todayBonusTime)
		{
			string[] rewardPhrases = new string[]
			{
				"notifs_daily_reward_1",
				"notifs_daily_reward_2"
			};
			int r = UnityEngine.Random.Range(0, rewardPhrases.Length);
			string notif = Loc.t(rewardPhrases[r]);
			
			GlobalState.platformClient.scheduleNotif(NotificationTypes.DailyReward, notif, todayBonusTime);
		}
	}

	private static DateTime conservativeTime(DateTime time)
	{
		// Steps backward instead, to the latest 10-minute step inside the window. For example,
		// 23:05 becomes 21:55.
		while (time.Hour > LATE_HOUR || time.Hour < EARLY_HOUR)
		{
			time = time.AddMinutes(-10);
		}

		return time;
	}

	private static DateTime generousTime(DateTime time)
	{
		while (time.Hour > LATE_HOUR || time.Hour < EARLY_HOUR)
		{
			time = time.AddMinutes(10);
		}
		
		return time;
	}
}
