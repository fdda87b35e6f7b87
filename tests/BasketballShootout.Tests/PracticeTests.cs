// Practice mode: Play > Practice opens the practice court; a ball scores; pause stops time and dims the lights, resume
// restores them, Escape pauses as on Android, and Main Menu goes back.
using UnityEngine;
using Xunit;

public class PracticeTests
{
	[Fact]
	public void PracticeScoresPausesResumesAndExitsToTheMainMenu()
	{
		Game.StartAtMainMenu();
		Game.Click("Play");
		Game.Click("Practice");
		Assert.Equal("PracticeScene", Application.loadedLevelName);
		// PracticeScene is build index 2.
		Assert.Equal(2, Application.loadedLevel);

		Game.Run("mouse down Ball1 160 100");
		Game.Frames(3);
		Game.Run("mouse up Ball1 160 300");
		Game.Run("trigger Ball1 checkerOne");
		Game.Run("trigger Ball1 checkerTwo");
		Game.Frames(1);
		Assert.Equal(BallPropScript.BALL_STATE_SCORED, GameObject.Find("Ball1").GetComponent<BallPropScript>().currentState);

		GameObject light = GameObject.Find("Point light");
		Game.Click(string.Empty);               // the HUD's pause button
		Assert.Equal(0f, Time.timeScale);
		Assert.NotNull(Game.Control("Resume"));
		Assert.NotNull(light.GetComponent<LightEffectScript>());

		Game.Click("Resume");
		Assert.Equal(1f, Time.timeScale);
		// Resume removes the dimming effect and puts the light straight back to full intensity.
		Assert.Null(light.GetComponent<LightEffectScript>());
		Assert.Equal(GameEffectsScript.MAX_INTENSITY, light.light.intensity);
		Assert.Null(Game.Control("Resume"));

		// Escape toggles the pause: it pauses, resumes, and pauses again. That leaves the pause
		// menu's Main Menu button on screen.
		Game.Run("key Escape");
		Game.Frames(2);
		Assert.Equal(0f, Time.timeScale);
		Game.Run("key Escape");
		Game.Frames(2);
		Assert.Equal(1f, Time.timeScale);
		Game.Run("key Escape");
		Game.Frames(2);

		Game.Click(Game.Text(EvtarelExtValues.id.mnu_btn_back2main));
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
		// Leaving from a pause must set timeScale back to 1, or the main menu would stay frozen.
		Assert.Equal(1f, Time.timeScale);
		Assert.NotNull(Game.Control("Play"));
	}
}
