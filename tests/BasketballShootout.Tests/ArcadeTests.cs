// Arcade mode through the player's ArcadeScene: a new game to Playing and a scored ball; the level won at its required
// score or lost when the time runs out (the final score reaching the high scores); the bonus stage after level 10 with
// its running lights, paused and resumed, its tickets and prize, then the next stage, whose board swings about the same
// place when continued, and the arcade cleared after stage 3's bonus, paused and continued; pause, save and continue
// after a restart.
using System.IO;
using UnityEngine;
using Xunit;
using Id = EvtarelExtValues.id;

public class ArcadeTests
{
	private static GuiScript Gui { get { return GuiScript.GetInstance(); } }

	private static void OpenArcade(string p_choice)
	{
		Game.Click("Play");
		Game.Click("Arcade");
		Game.Click(p_choice);
		// Both the scene name and its build index 3 are checked, so a renamed or reordered scene
		// fails here.
		Assert.Equal("ArcadeScene", Application.loadedLevelName);
		Assert.Equal(3, Application.loadedLevel);
	}

	// the pre-game ad is skipped with the back key, the objectives started, the countdown run out
	private static void StartLevel()
	{
		// Two frames let the pre-game ad state settle before it is asserted.
		Game.Frames(2);
		Assert.Equal(A.State.PregameAds, Gui.CurrentState);
		Game.Run("key Escape");
		Game.Frames(2);
		Game.Click(Game.Text(Id.objsrc_label_start));
		Assert.Equal(A.State.GameStarting, Gui.CurrentState);
		// 205 frames run the countdown out; the continue paths use the same count.
		Game.Frames(205);
	}

	private static void Score(string p_ball, string p_ring)
	{
		// The ball is touched and moved up the screen, from y 400 to 200; an untouched ball scores
		// nothing.
		Game.Run("mouse down " + p_ball + " 160 400");
		Game.Run("mouse up " + p_ball + " 160 200");
		Game.Run("trigger " + p_ball + " " + p_ring);
		// A ball counts only after both ring layers, so checkerOne is always followed by
		// checkerTwo.
		if (p_ring == "checkerOne") Game.Run("trigger " + p_ball + " checkerTwo");
		Game.Frames(2);
	}

	// a game saved at the given point, as ArcadeGameCoreScript saves it on pause
	private static void Save(int p_stage, int p_level, int p_score, int p_total, int p_time, int p_isBonusLevel, int p_isGameAds)
	{
		// The required score equals the saved score, so the saved level is already won when its
		// time ends.
		ArcadeDataManager.GameProperties saved = new ArcadeDataManager.GameProperties {
			arcadeStage = p_stage, arcadeLevel = p_level, arcadeCurrentScore = p_score, arcadeReqScore = p_score,
			arcadeTimeLimit = 90, arcadeTotalScore = p_total, arcadeTime = p_time, isBonusLevel = p_isBonusLevel,
			isGameAds = p_isGameAds, ballPosition = new Vector3[6], ballVelocity = new Vector3[6] };
		ArcadeDataManager.SaveArcadeData(saved);
		// The data and the saved flag are set in two calls; both are set here, as the pause sets
		// them.
		ArcadeDataManager.SetSaveArcadeStatus(true);
	}

	[Fact]
	public void NewGameReachesPlayingAndAScoredBallCounts()
	{
		Game.StartAtMainMenu();
		OpenArcade("New Game");
		StartLevel();
		Assert.Equal(A.State.PlayingArcade, Gui.CurrentState);
		Assert.NotNull(GameObject.FindWithTag("ArcadeBalls"));

		Score("Ball1", "checkerOne");
		Assert.Equal(1, Gui.CurrentScore);
		Assert.Equal("01", GameObject.Find("ScoreInfo").GetComponent<TextMesh>().text);
		Game.Run("trigger Ball2 checkerOne");     // untouched and through one layer only: no point
		Game.Frames(2);
		Assert.Equal(1, Gui.CurrentScore);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void LevelIsWonAtTheRequiredScoreWhenTheTimeRunsOutElseTheGameIsOverWithTheFinalScoreKept()
	{
		Game.StartAtMainMenu();
		OpenArcade("New Game");
		StartLevel();
		Assert.Equal(5, Gui.RequiredScore);
		// Balls 1 to 5 in turn. A streak can pass 5 in one shot, so the total is read after the
		// loop, not taken as 5.
		for (int n = 0; Gui.CurrentScore < 5; n++) Score("Ball" + (n % 5 + 1), "checkerOne");   // 3 in a row score double
		int total = Gui.CurrentScore;
		// 740 frames run out the rest of the 15 s level.
		Game.Frames(740);
		Assert.Equal(A.State.TimesUp, Gui.CurrentState);
		Game.Frames(160);
		Assert.Equal(A.State.GameResult, Gui.CurrentState);
		Assert.Equal(total, Gui.TotalScore);

		Game.Click(Game.Text(Id.btn_go));
		StartLevel();
		Assert.Equal(2, Gui.CurrentLevel);
		Assert.Equal(8, Gui.RequiredScore);
		Score("Ball1", "checkerOne");
		total += Gui.CurrentScore;
		Game.Frames(760);
		// Level 2 needs 8 and one ball is short of it, so the game ends when the time runs out.
		Assert.Equal(A.State.GameOver, Gui.CurrentState);
		Assert.Equal(total, Gui.TotalScore);
		Assert.Equal(total, HighScoreManagerScript.GetHighScores()[0].score);
		// A finished game leaves no save behind.
		Assert.False(ArcadeDataManager.IsArcadeSaved());
	}

	[Fact]
	public void BonusStageAfterLevelTenAwardsTicketsAndAPrizeThenTheNextStageBoardMoves()
	{
		Game.StartAtMainMenu();
		int tickets = ItemListScript.virtualItemsCollection[8000].quantity;
		// Stage 1, level 10, score 44 of 44, total 100, one second left.
		Save(1, 10, 44, 100, 1, 1, 1);
		OpenArcade("Continue");
		Game.Frames(205 + 60 + 160);                 // countdown, the second left, times up
		Assert.Equal(A.State.GameResult, Gui.CurrentState);
		Game.Click(Game.Text(Id.btn_go));
		// Escape skips the pre-game ad here, as in StartLevel.
		Game.Run("key Escape");
		Game.Frames(2);
		// The bonus stage runs as level -1.
		Assert.Equal(-1, Gui.CurrentLevel);
		Game.Click(Game.Text(Id.objsrc_label_start));
		Game.Frames(205);
		Assert.Equal(A.State.PlayingBonus, Gui.CurrentState);
		Assert.True(GameObject.FindWithTag("BonusHippo").activeSelf);
		// The bonus shows the hippo and no ring board.
		Assert.Null(GameObject.FindWithTag("ringBoard"));

		Game.Frames(50);
		Assert.Contains(Engine.Objects, o => o.name.StartsWith("BlueLightOn"));   // the scoreboard's running lights
		// A tap at 280, 20 pauses the bonus; resuming must not add a second holder or trigger.
		Game.Tap(280, 20);                          // paused and resumed: still one holder of bonus balls
		Game.Click(Game.Text(Id.btn_resume));
		Assert.Equal(A.State.PlayingBonus, Gui.CurrentState);
		Assert.Single(Engine.Objects, o => o.name == "BonusBallHolder");
		Assert.Single(GameObject.Find("Hippo").Components, c => c is BonusStreakTriggerScript);
		Score("BonusBall1", "BonusHit");
		Assert.Equal(2, Gui.CurrentScore);
		Game.Frames(1500 + 160);
		Assert.Equal(A.State.BonusFinished, Gui.CurrentState);
		// The bonus score plus the total, times 0.3 and rounded: (2 + 100) × 0.3 = 30.6, so 31
		// tickets.
		int prize = (int)Mathf.Round((2 + 100) * 0.3f);
		Assert.Equal(prize, Gui.PrizeTicket);
		Assert.Equal(tickets + prize, ItemListScript.virtualItemsCollection[8000].quantity);
		// Tickets are kept in the prefs under the item id, 8000.
		Assert.Equal(tickets + prize, PlayerPrefs.GetInt("8000"));
		Assert.True(Gui.PrizeItem > 0);
		Assert.True(ItemListScript.virtualItemsCollection[Gui.PrizeItem].isUnlocked);

		Game.Click(Game.Text(Id.btn_cool));
		Assert.Equal(A.State.PregameAds, Gui.CurrentState);
		// The board is found before StartLevel, so its start is read before it moves.
		GameObject board = GameObject.FindWithTag("ringBoard");
		Vector3 start = board.transform.position;
		StartLevel();
		Assert.Equal(2, Gui.CurrentStage);
		Assert.Equal(1, Gui.CurrentLevel);
		Assert.True(board.GetComponent<BoardSideToSideScript>().enabled);
		Game.Frames(20);
		Assert.NotEqual(start.x, board.transform.position.x);

		// Measured before the pause, so the board is paused off the centre.
		float[] swing = Swing(board);               // paused off the centre, continued: the same swing
		Game.Tap(230, 20);
		Game.Click(Game.Text(Id.mnu_btn_back2main));
		OpenArcade("Continue");
		Game.Frames(205);
		Assert.Equal(swing, Swing(GameObject.FindWithTag("ringBoard")));
	}

	// the least and the most x of the moving board over a whole swing
	private static float[] Swing(GameObject p_board)
	{
		// The range starts inverted so the first frame sets both ends.
		float[] range = { float.MaxValue, float.MinValue };
		for (int n = 0; n < 230; n++)
		{
			Game.Frames(1);
			range[0] = System.Math.Min(range[0], p_board.transform.position.x);
			range[1] = System.Math.Max(range[1], p_board.transform.position.x);
		}
		return range;
	}

	[Fact]
	public void BonusOfTheThirdStagePausedAndContinuedClearsTheArcade()
	{
		Game.StartAtMainMenu();
		Save(3, 10, 0, 300, 2, 0, 1);                // paused in the bonus with 2 seconds left
		OpenArcade("Continue");
		StartLevel();
		Assert.Equal(A.State.PlayingBonus, Gui.CurrentState);
		// 100 frames for the 2 seconds left, at 50 frames a second, then 160 for the times-up
		// screen.
		Game.Frames(100 + 160);
		Game.Click(Game.Text(Id.btn_cool));
		Assert.Equal(A.State.ArcadeCleared, Gui.CurrentState);
		// The bonus scored nothing, so the saved total of 300 is the high score.
		Assert.Equal(300, HighScoreManagerScript.GetHighScores()[0].score);
		Game.Click(Game.Text(Id.mnu_btn_back2main));
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
	}

	[Fact]
	public void PauseSavesTheGameAndContinueAfterARestartResumesStageLevelScoreAndTime()
	{
		// Its own prefs file, so the restart below reads what the pause wrote there.
		string prefs = Path.Combine(Path.GetTempPath(), "bbs-" + System.Guid.NewGuid() + ".txt");
		Player.Start(prefs);
		Game.Frames(80);
		OpenArcade("New Game");
		StartLevel();
		Score("Ball1", "checkerOne");
		Score("Ball2", "checkerOne");
		Game.Frames(250);                          // 15 s level: 10 s left
		Game.Tap(230, 20);                         // the HUD's pause button
		Assert.Equal(A.State.PausedArcade, Gui.CurrentState);
		// Pausing stops time; the resume at the end sets it back to 1.
		Assert.Equal(0f, Time.timeScale);
		Assert.True(ArcadeDataManager.IsArcadeSaved());
		Game.Click(Game.Text(Id.mnu_btn_back2main));
		Assert.Equal("MainMenuScene", Application.loadedLevelName);

		Player.Start(prefs);                       // the player restarted on the same prefs, as a phone keeps them
		Game.Frames(80);
		Game.Click(Game.Text(Id.no));              // the main menu's third showing offers the free app
		OpenArcade("Continue");
		Game.Frames(205);
		Assert.Equal(A.State.PlayingArcade, Gui.CurrentState);
		Assert.Equal(2, Gui.CurrentScore);
		Assert.Equal(1, Gui.CurrentLevel);
		Assert.Equal(1, Gui.CurrentStage);
		// Room for the frames spent around the pause and the restart.
		Assert.InRange(Gui.GetTimerInt(200), 8, 10);
		// Escape pauses a game as the HUD button does.
		Game.Run("key Escape");
		Game.Frames(2);
		Assert.Equal(A.State.PausedArcade, Gui.CurrentState);
		Game.Click(Game.Text(Id.btn_resume));
		Assert.Equal(A.State.PlayingArcade, Gui.CurrentState);
		Assert.Equal(1f, Time.timeScale);
	}
}
