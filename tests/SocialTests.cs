/*
 * Checks the game's hooks for Facebook login and leaderboards, Game Center, Flurry analytics and
 * local notifications, along with saved settings, jobs, tutorials and weekly leaderboard
 * snapshots. boot() starts the game with a fresh save by default and returns the boot log.
 * boot(false) keeps the saved player, which is how tests check what survives a restart. fly()
 * starts a run from the menu, runs the given commands, calls endGame and waits 200 frames for the
 * results screen. Static flags on the service classes make the next login or sign-in fail, and
 * their public lists record what was scheduled or submitted.
 */
using System;
using System.IO;
using com.shephertz.app42.paas.sdk.csharp;
using UnityEngine;
using Xunit;

/// Facebook and leaderboards, Game Center, analytics, notifications and settings, jobs and tutorials.
public class SocialTests
{
	static string boot(bool freshSave = true)
	{
		TestGame.boot(freshSave);
		return TestGame.log();
	}

	// Flies from the menu; the continue-declined path ends the run and the results screen banks it.
	static void fly(params string[] during)
	{
		TestGame.run("click StartButton", "frames 60");
		TestGame.run(during);
		GameSceneController.find().endGame();
		TestGame.run("frames 200");
		Assert.NotNull(GameObject.Find("ResultsScreen"));
	}

	static string show(string name)
	{
		return Program.show(name);
	}

	[Fact]
	public void FacebookLoginLoadsFriendsAndBoardsAndTheRunIsPosted()
	{
		boot();
		// A score for id 10000002 is saved before login, so that friend loads with at least 4200.
		App42API.BuildScoreBoardService().SaveUserScore("high_score", "10000002", 4200, null);
		TestGame.run("click FBLoginButton", "frames 5");
		Assert.Equal("FBLogoutButton: active", show("FBLogoutButton"));
		Assert.Equal("Robin", SocialUser.getCurrent().firstName);
		SocialUser sam = SocialUser.get("10000002");
		Assert.Equal("Sam", sam.firstName);
		Assert.True(sam.friend);
		Assert.True(sam.getScore(LeaderboardManager.Type.Score) >= 4200);
		Assert.NotNull(GlobalState.leaderboardManager.getSnapshot(LeaderboardManager.Type.ScoreWeekly));

		// After the run, both the score and the whole-metre distance are posted under the current
		// id 10000001. The state line shows the all-time score, the weekly score and the distance.
		fly();
		int score = GameState.getScore();
		int distance = (int)GameState.distance;
		Assert.True(distance > 0);
		string log = TestGame.log();
		Assert.Contains("App42 SaveUserScore high_score 10000001 " + score, log);
		Assert.Contains("App42 SaveUserScore distance 10000001 " + distance, log);
		Assert.Contains("Robin " + score + " (week " + score + ", " + distance + " m)", Program.state());
	}

	[Fact]
	public void LoggedOutScoresAreNotPostedAndAFailedLoginShowsItsError()
	{
		boot();
		// Once logged out, TestScoreButton posts nothing and shows the failure message for
		// high_score.
		TestGame.run("click FBLoginButton", "frames 5", "click FBLogoutButton", "frames 2");
		Assert.Equal("FBLoginPrompt: Log in with Facebook", show("FBLoginPrompt"));
		TestGame.log();
		TestGame.run("click TestScoreButton", "frames 2");
		Assert.DoesNotContain("SaveUserScore", TestGame.log());
		Assert.Equal("TestScoreMessage: Leaderboard could not post to high_score: 1", show("TestScoreMessage"));

		// failNextLogin makes the next login fail. The status shows the localised auth error and
		// the logout button stays hidden.
		FB.failNextLogin = "network down";
		TestGame.run("click FBLoginButton", "frames 2");
		Assert.Equal("FBLoginStatus: " + Loc.t("error_fb_auth_fail"), show("FBLoginStatus"));
		Assert.Equal("FBLogoutButton: not active", show("FBLogoutButton"));
	}

	[Fact]
	public void GameCenterConnectsThenShowsBoardsAndReceivesScoresAndAchievements()
	{
		boot();
		// A refused sign-in ends the attempt, so the next tap connects again.
		GameCenterManager.refuseNextSignIn = true;
		// 35 frames let the refused attempt finish and hide the status. The next tap shows the
		// connecting text for 5 frames, and 30 more frames later the status is hidden again once
		// connected.
		TestGame.run("click GameCenterLeaderboardButton", "frames 35");
		Assert.Equal("GameCenterStatus: not active", show("GameCenterStatus"));
		TestGame.run("click GameCenterLeaderboardButton", "frames 5");
		Assert.Equal("GameCenterStatus: " + Loc.t("ios_gamecenter_connecting"), show("GameCenterStatus"));
		TestGame.run("frames 30");
		Assert.Equal("GameCenterStatus: not active", show("GameCenterStatus"));
		int shown = GameCenterManager.leaderBoardsShown;
		// Once connected, the leaderboard button shows the boards instead of reconnecting, and the
		// test score is reported.
		TestGame.run("click GameCenterLeaderboardButton", "click TestScoreButton");
		Assert.Equal(shown + 1, GameCenterManager.leaderBoardsShown);
		Assert.Contains("GameCenter reportScore high_score_global 1", TestGame.log());

		GlobalState.cheevos.unlockAchievement(Achievement.get("first_flight"));
		// Unlocking an achievement submits its id with the com.spacerunner. prefix.
		Assert.Equal("com.spacerunner.first_flight", GameCenterManager.submittedAchievements[GameCenterManager.submittedAchievements.Count - 1].Key);

		// The flag is saved, so the next launch connects by itself.
		boot(false);
		// Forty frames after the reload, the session is connected with no tap.
		TestGame.run("frames 40");
		Assert.True(GameCenterClient.isSessionConnected());
	}

	[Fact]
	public void FlurryLogsTheGamesEventsAndClosesItsSession()
	{
		string booted = boot();
		// Buy is clicked while logged in and is expected to fail, which produces the purchase
		// attempt, purchase failure and error events.
		TestGame.run("click FBLoginButton", "frames 5", "click Buy", "frames 20");
		// Triggering TutorialCompleteGate finishes the intro tutorial during the run.
		fly("send TutorialCompleteGate Trigger");
		int score = GameState.getScore(), coins = GameState.getCoinsFinal(), coinsBase = GameState.getCoins(), distance = (int)GameState.distance;
		TestGame.run("background", "foreground", "quit");
		string log = booted + TestGame.log();
		// Buckets round down: a score of 12345 goes to 10000, 87 coins go to 50 and 456 m goes to
		// 400.
		foreach (string line in new string[] {
			"Flurry session start", "Flurry event visit_menu {menuName=MainMenu}", "Flurry event social_login {service=facebook_success}",
			"Flurry event purchase_attempt {stage=attempt, package=", "Flurry event purchase_failed {stage=failed", "Flurry event error {error=",
			"Flurry event flight_start {tutorial=intro}", "Flurry event tutorial_complete {tutorial=intro}",
			"Flurry event flight_complete {score_bucket=" + score / 5000 * 5000 + ", coin_bucket=" + coins / 50 * 50 + ", coin_base_bucket=" + coinsBase / 50 * 50
				+ ", sector=" + GameState.sector + ", distance_bucket=" + distance / 100 * 100 + "}",
		}) {
			Assert.Contains(line, log);
		}
		// Quitting closes the session, so "session end" must be the last line.
		Assert.EndsWith("Flurry session end", log.TrimEnd());
	}

	[Fact]
	public void NotificationsAreScheduledAtAllowedHoursOnBackgroundUnlessDisabled()
	{
		boot();
		// Expectations: the first notification falls 36 to 49 hours ahead, between 10:00 and
		// 21:59. A second one at 20:00 today exists only when the test runs before 20:00.
		DateTime now = DateTime.Now;
		TestGame.run("background");
		var scheduled = NotificationServices.scheduledLocalNotifications;
		DateTime back = scheduled[0].fireDate;
		Assert.InRange(back.Hour, 10, 21);
		Assert.InRange(back, now.AddHours(36), now.AddHours(36 + 13));
		Assert.Equal(now.Hour < 20 ? 2 : 1, scheduled.Count);
		if (scheduled.Count == 2) {
			Assert.Equal(DateTime.Today.AddHours(20), scheduled[1].fireDate);
		}

		// With notifications disabled, the next background schedules nothing.
		NotificationManager.enableNotifs(false);
		TestGame.run("foreground", "background");
		Assert.Empty(NotificationServices.scheduledLocalNotifications);
	}

	[Fact]
	public void SettingsRoundTripThroughTheSavedPlayer()
	{
		boot();
		GlobalState.audioEnabled = false;
		GlobalState.musicEnabled = false;
		GlobalState.leftyMode = true;
		// Settings are saved and then changed in memory, so only a reload from the save can bring
		// them back. The final lines reset them for later tests, since the state is static.
		GlobalState.saveSettings();
		GlobalState.audioEnabled = GlobalState.musicEnabled = true;
		GlobalState.leftyMode = false;
		boot(false);
		Assert.False(GlobalState.audioEnabled || GlobalState.musicEnabled);
		Assert.True(GlobalState.leftyMode);
		GlobalState.audioEnabled = GlobalState.musicEnabled = true;
		GlobalState.leftyMode = false;
	}

	[Fact]
	public void TheIntrosEndFillsJobsAndARunCompletesTheMetOnes()
	{
		boot();
		// At first, 3 tutorials are unfinished and there are no jobs. Finishing the intro leaves
		// 2, with shields next.
		Assert.Equal("TutorialCount: 3", show("TutorialCount"));
		Assert.Empty(Player.getCurrent().getJobs());
		fly("send TutorialCompleteGate Trigger");
		// Dismissing the results and waiting 400 frames fills three jobs, and job_first_session is
		// already met.
		TestGame.run("click ResultsScreen", "frames 400");
		Assert.Equal("TutorialCount: 2", show("TutorialCount"));
		Assert.Equal("shields", Player.getCurrent().nextTutorial());
		Assert.Equal(new string[] { "job_first_session", "job_distance_1", "job_asteroids_1" }, Player.getCurrent().getJobs().ToArray());
		Assert.Contains("jobs: job_first_session 1/1; job_distance_1 0/1000; job_asteroids_1 0/10", Program.state());

		int credits = Player.getCurrent().getCredits();
		TestGame.log();
		// The next run completes job_first_session. Credits rise by its 100 reward plus the run's
		// coins, and the job drops out of the list.
		fly();
		Assert.Contains("Flurry event job_complete {jobId=job_first_session, result=complete}", TestGame.log());
		Assert.Equal(credits + 100 + GameState.getCoinsFinal(), Player.getCurrent().getCredits());
		Assert.Equal(new string[] { "job_distance_1", "job_asteroids_1" }, Player.getCurrent().getJobs().ToArray());
	}

	[Theory]
	[InlineData("job_first_session", typeof(SessionJob), "session")]
	[InlineData("job_asteroids_1", typeof(CounterJob), "destroy_asteroids")]
	[InlineData("job_upgrade_1", typeof(MetagameCounterJob), "upgrade_ship")]
	[InlineData("job_facebook", typeof(UnlockJob), "fb_has_logged_in")]
	[InlineData("job_own_ships", typeof(OwnShipsJob), "own_ships")]
	public void AJobsTypeNamesItsGoal(string id, Type goal, string typeString)
	{
		// The job data decides the goal's class, and getTypeString returns that goal's name.
		Job job = Job.get(id);
		Assert.IsType(goal, job.goal);
		Assert.Equal(typeString, job.goal.getTypeString());
	}

	[Theory]
	[InlineData("destroy_asteroids", CounterJob.Type.destroy_asteroids, 2)]
	[InlineData("Destroy_Asteroids", CounterJob.Type.none, 0)]
	[InlineData("asteroids", CounterJob.Type.none, 0)]
	public void CounterNamesMatchExactlyAndOnlyNamedCountersCount(string name, CounterJob.Type type, int progress)
	{
		// Parsing is case-sensitive and unknown names give none. Adding 2 to none leaves progress
		// at 0.
		GameState.reset();
		CounterJob.Type parsed = CounterJob.stringToType(name);
		Assert.Equal(type, parsed);
		GameState.addToCounter(parsed, 2);
		Assert.Equal(progress, new CounterJob(parsed).getGameProgress());
	}

	[Theory]
	[InlineData("", "intro", 3)]
	[InlineData("shields", "intro", 2)]
	[InlineData("intro,shields", "upgrade", 1)]
	[InlineData("upgrade,intro,shields", "", 0)]
	public void TutorialsFollowTheDataOrder(string done, string next, int unfinished)
	{
		boot();
		// RemoveEmptyEntries means the empty row completes nothing. The next tutorial is the first
		// unfinished one in data order (intro, shields, upgrade), whatever order they were
		// completed in. With none left, the count is hidden.
		foreach (string id in done.Split(',', StringSplitOptions.RemoveEmptyEntries)) {
			Player.getCurrent().completeTutorial(id);
		}
		TestGame.run("frames 1");
		Assert.Equal(next, Player.getCurrent().nextTutorial());
		Assert.Equal(unfinished > 0 ? "TutorialCount: " + unfinished : "TutorialCount: not active", show("TutorialCount"));
	}

	[Fact]
	public void TheWeekStartsOnMondayAndLastsSevenDays()
	{
		DateTime start = LeaderboardManager.getWeekStart();
		Assert.Equal(DayOfWeek.Monday, start.DayOfWeek);
		Assert.Equal(TimeSpan.Zero, start.TimeOfDay);
		// Allowing 0 to length − 1 days means today falls inside the week that begins at start.
		Assert.InRange(DateTime.Today - start, TimeSpan.Zero, TimeSpan.FromDays(LeaderboardManager.getWeekLength() - 1));
	}

	// Without a Facebook login the snapshot is built locally: last week's best (0 after a gap) and the NPCs.
	[Theory]
	[InlineData(7, 900)]
	[InlineData(14, 0)]
	public void LastWeeksSnapshotHoldsTheStoredBestAndTheNPCs(int daysAgo, int expected)
	{
		boot();
		Player p = Player.getCurrent();
		DateTime weekStart = LeaderboardManager.getWeekStart();
		// Moving the stored week back 7 days makes 900 last week's best. Moving it back 14 days
		// leaves a gap, so the result is 0.
		p.weekStart = weekStart.AddDays(-daysAgo);
		p.weekHighScore = 900;
		GlobalState.leaderboardManager.load();
		LeaderboardSnapshot snapshot = GlobalState.leaderboardManager.getSnapshot(LeaderboardManager.Type.ScoreWeekly);
		// The snapshot covers the previous week, from weekStart − 7 days up to weekStart.
		Assert.Equal(weekStart.AddDays(-7), snapshot.start);
		Assert.Equal(weekStart, snapshot.end);
		Assert.Equal(expected, snapshot.getScore(SocialUser.CURRENT_USER_ID));
		// The NPC entry always carries its fixed 12000.
		Assert.Equal(12000, snapshot.getScore("npc_nova"));
	}
}
