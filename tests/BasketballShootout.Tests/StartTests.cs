// The start: the splash, the main menu and its choices, and the rules they rest on (timers, language, grouped clicks).
using System.Globalization;
using UnityEngine;
using Xunit;
using Id = EvtarelExtValues.id;

/// <summary>
/// Each test starts from Game.StartAtMainMenu, which resets the launch statics and gives it fresh
/// prefs.
/// </summary>
public class StartTests
{
	[Fact]
	public void SplashReachesMainMenuWhoseButtonsCarryTheLocalizedStrings()
	{
		Game.StartAtMainMenu();
		// The splash passes through the loading scene on its way to the main menu.
		Assert.Contains("[scene] LoadingScene", Game.Log);
		foreach (Id id in new[] { Id.mnu_btn_play, Id.mnu_btn_mystuff, Id.mnu_btn_itemshop, Id.mnu_btn_hiscores, Id.mnu_btn_settings, Id.mnu_btn_exit })
			Assert.NotNull(Game.Control(Game.Text(id)));
		Assert.Equal("Play", Game.Text(Id.mnu_btn_play));

		Game.Click("Play");
		Game.Click("Arcade");
		Assert.NotNull(Game.Control("New Game"));
		// Fresh prefs hold no saved arcade game, so only New Game is offered.
		Assert.Null(Game.Control("Continue"));
	}

	[Fact]
	public void ExitAsksFirstAndQuitsOnYesInsideThePromptGroup()
	{
		Game.StartAtMainMenu();
		Game.Click("Exit");
		// The exit prompt hides the menu buttons while it is open.
		Assert.Null(Game.Control("Play"));
		Game.Click(Game.Text(Id.no));
		Assert.NotNull(Game.Control("Play"));
		Assert.False(Application.quitRequested);

		Game.Click("Exit");
		Game.Click(Game.Text(Id.yes));
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void TimersCountGameTimeAndHoldWhilePaused()
	{
		Game.StartAtMainMenu();
		TimerManagerHandlerScript timers = (TimerManagerHandlerScript)Camera.main.GetComponent(typeof(TimerManagerHandlerScript));
		// Timer 7 is set to 2 but not started, so the 10 frames that follow leave it at 2.
		timers.SetTimer(7, 2, false);
		Game.Frames(10);
		Assert.Equal(2, timers.GetState(7));
		timers.StartTimer(7);
		Game.Frames(45);
		Assert.Equal(1, timers.GetState(7));
		timers.PauseTimer(7);
		Game.Frames(100);
		// The 100 paused frames count for nothing: the timer still reads 1.
		Assert.Equal(1, timers.GetState(7));
		Assert.False(timers.IsTimerEnd(7));
		timers.ResumeTimer(7);
		Game.Frames(50);
		Assert.Equal(0, timers.GetState(7));
		// The timer reads 0 for a while before it counts as ended; the next 10 frames end it.
		Assert.False(timers.IsTimerEnd(7));
		Game.Frames(10);
		Assert.True(timers.IsTimerEnd(7));
		Assert.Equal(0, timers.GetState(7));
		timers.RemoveTimer(7);
		Assert.False(timers.IsTimerValid(7));
	}

	[Fact]
	public void LanguageFollowsTheDeviceLocaleAndFallsBackToEnglish()
	{
		CultureInfo before = CultureInfo.CurrentCulture;
		try
		{
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			Game.StartAtMainMenu();
			Assert.NotNull(Game.Control("Spielen"));
			CultureInfo.CurrentCulture = new CultureInfo("ja-JP");
			// Switched after the start, a locale with no strings of its own gets the English
			// string.
			Assert.Equal("Play", Game.Text(Id.mnu_btn_play));
		}
		finally
		{
			// The culture is restored, so the tests that follow do not run in German or Japanese.
			CultureInfo.CurrentCulture = before;
		}
	}
}
