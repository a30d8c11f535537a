// The main menu's social part: Facebook login and logout, the test score, Game Center and the tutorial badge.
using UnityEngine;

public static class SocialScene
{
	/// <summary>
	/// Adds the menu's social controls under menu. The login button sits under the session's
	/// loggedOut object and the logout button under its loggedIn object, so each belongs to one of
	/// the two states the session component holds.
	/// </summary>
	public static void addButtons(Transform menu)
	{
		IsLoggedInToFacebook session = Scenes.child(menu, "FacebookSession").AddComponent<IsLoggedInToFacebook>();
		session.loggedOut = Scenes.child(session.transform, "FBLoggedOut");
		session.loggedIn = Scenes.child(session.transform, "FBLoggedIn");

		FBLoginButton login = Scenes.child(session.loggedOut.transform, "FBLoginButton").AddComponent<FBLoginButton>();
		// Prompt and caption labels get fixed text through text, while status labels are left
		// empty.
		login.loggedoutDisplay = text(login.transform, "FBLoginPrompt", "Log in with Facebook").gameObject;
		login.thinkingDisplay = text(login.transform, "FBThinking", "Connecting...").gameObject;
		login.statusMessage = Scenes.label(login.transform, "FBLoginStatus");

		FBLogoutButton logout = Scenes.child(session.loggedIn.transform, "FBLogoutButton").AddComponent<FBLogoutButton>();
		logout.loggedoutDisplay = text(logout.transform, "FBLogoutLabel", "Log out").gameObject;

		TestScoreButton test = Scenes.child(menu, "TestScoreButton").AddComponent<TestScoreButton>();
		test.msgBox = Scenes.label(test.transform, "TestScoreMessage");

		GameCenterLeaderboardButton gameCenter = Scenes.child(menu, "GameCenterLeaderboardButton").AddComponent<GameCenterLeaderboardButton>();
		gameCenter.status = Scenes.label(gameCenter.transform, "GameCenterStatus");
		gameCenter.buttonLabel = text(gameCenter.transform, "GameCenterLabel", "Leaderboards").gameObject;

		Scenes.child(menu, "SocialStatusText").AddComponent<SocialStatusText>();

		TutorialCTA cta = Scenes.child(menu, "TutorialCTA").AddComponent<TutorialCTA>();
		// The badge tracks these three tutorial hooks, with its count label placed inside the
		// badge container.
		cta.tutorials = new Tutorials.Hook[] { Tutorials.Hook.intro, Tutorials.Hook.shields, Tutorials.Hook.upgrade };
		cta.showCount = true;
		cta.container = Scenes.child(cta.transform, "TutorialBadge");
		cta.text = Scenes.label(cta.container.transform, "TutorialCount");
	}

	/// <summary>
	/// Scenes.label with its text set to value.
	/// </summary>
	static UILabel text(Transform parent, string name, string value)
	{
		UILabel label = Scenes.label(parent, name);
		label.text = value;
		return label;
	}
}
