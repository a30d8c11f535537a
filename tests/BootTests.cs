/*
 * Boots the game once and checks, from the log and static state, that the user and time data
 * loaded, the main menu is open and the flight segment and generator are ready in preflight.
 */
using UnityEngine;
using Xunit;

public class BootTests
{
	[Fact]
	public void BootShowsTheMenuWithTheFlightWaiting()
	{
		TestGame.boot();
		string log = TestGame.log();
		Assert.Contains("Loading: LoadUser", log);
		Assert.Contains("Loading: LoadTime", log);
		Assert.Equal("MainMenu", Menu.loadedMenuName);
		Assert.True(LoadFlight.segmentComplete && LoadFlight.generatorComplete);
		Assert.True(GameState.preflight);
		Assert.NotNull(GameSceneController.find());
		Assert.NotNull(Track.instance);
	}
}
