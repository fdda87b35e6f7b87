// Challenge mode: the stacks chosen on the stack selection, the challenges StackManagerScript counts from the shots,
// what it keeps, the reward of a cleared stack, the bird's splat, the clock of stack 1 (also when the stack is cleared
// as it runs out), and the way back to the main menu.
using System.Linq;
using UnityEngine;
using Xunit;
using Id = EvtarelExtValues.id;

public class ChallengeTests
{
	private static void StartStack(Id p_stack)
	{
		Game.StartAtMainMenu();
		Game.Click("Play");
		Game.Click(Game.Text(Id.mnu_btn_challenge));
		// Three frames let ChallengeScene load before its controls are read.
		Game.Frames(3);
		Assert.Equal("ChallengeScene", Application.loadedLevelName);
		Game.Click(Game.Text(p_stack));
	}

	/// <summary>A ball thrown up the screen that passes through the given triggers (the ring's two, to score), then lands.</summary>
	private static void Shot(params string[] p_triggers)
	{
		// The ball is pressed and moved up the screen, from y 420 to 300, as a thrown ball.
		Game.Run("mouse down Ball1 160 420");
		Game.Run("mouse up Ball1 160 300");
		Game.Frames(2);
		foreach (string trigger in p_triggers) Game.Run("trigger Ball1 " + trigger);
		Game.Frames(2);
		// Every shot ends on the floor, scored or not.
		Game.Run("trigger Ball1 FloorCollider");
		Game.Frames(2);
	}

	private static void Score(params string[] p_before)
	{
		// The ring's two triggers come last, after any passed on the way such as the backboard.
		Shot(p_before.Concat(new[] { "checkerOne", "checkerTwo" }).ToArray());
	}

	private static string Style(Id p_challenge)
	{
		// Single fails if the challenge's text is missing or shown twice.
		return GUI.Controls.Single(c => c.text == Game.Text(p_challenge)).style;
	}

	[Fact]
	public void ThreeBasketsInARowInStackOneShowDoneOnTheStackSelection()
	{
		StartStack(Id.chl_stk01);
		Score();
		Score();
		Score();
		Game.Run("key Escape");
		Game.Frames(2);
		Game.Click(Game.Text(Id.mnu_btn_back2stack));
		Assert.Equal("ChallengeDoneBtn", Style(Id.chl_stk01_chl01));
		Assert.Equal("ChallengeIncBtn", Style(Id.chl_stk01_chl02));
		Assert.Equal("ChallengeIncBtn", Style(Id.chl_stk02_chl01));
		Assert.Equal(1, PlayerPrefs.GetInt("s1_challenge_3cons"));
	}

	[Fact]
	public void AMissedShotStartsTheRowAgain()
	{
		StartStack(Id.chl_stk01);
		Score();
		Score();
		Shot("RingCollider");
		Score();
		Score();
		// Two baskets after the miss are not yet a row of three.
		Assert.Equal(0, PlayerPrefs.GetInt("s1_challenge_3cons"));
		Score();
		Assert.Equal(1, PlayerPrefs.GetInt("s1_challenge_3cons"));
	}

	[Fact]
	public void BankShotsCountAsBankShotsNotAllNetAndAClearedStackUnlocksARewardThenGoesOn()
	{
		// Clearing stack 3 unlocks one of these; which one is not fixed, so they are counted.
		int[] rewards = { 8004, 8011, 7010, 7007 };
		StartStack(Id.chl_stk03);
		Score("Backboard");
		Score("Backboard");
		Score("Backboard");
		Assert.Equal(1, PlayerPrefs.GetInt("s3_challenge_3bshot"));
		Assert.Equal(0, PlayerPrefs.GetInt("s3_challenge_3rless"));
		Assert.Equal(0, rewards.Count(id => PlayerPrefs.GetInt(id.ToString()) > 0));

		Score();
		Score();
		Score();
		Assert.Equal(1, PlayerPrefs.GetInt("s3_challenge_3rless"));
		// Both challenges met above count as finished.
		Assert.Equal(2, PlayerPrefs.GetInt("s3_totalfinished"));
		Assert.Equal(1, rewards.Count(id => PlayerPrefs.GetInt(id.ToString()) > 0));
		Assert.NotNull(GUI.Controls.FirstOrDefault(c => c.text == Game.Text(Id.scrn_lvltrans_stkclr)));
		Assert.NotNull(GUI.Controls.FirstOrDefault(c => c.text == Game.Text(Id.reward_newball) || c.text == Game.Text(Id.reward_newtheme)));

		Game.Frames(260);
		Assert.Equal(3, GuiScript.GetInstance().CurrentStack);
		Assert.Equal(A.State.PlayingChallenge, GuiScript.GetInstance().CurrentState);
		Assert.NotNull(GameObject.FindWithTag("Bird"));

		while ((int)(Time.timeSinceLevelLoad * 8) % 5 != 4) Game.Frames(1);    // hit in the bird's last frame: the splat
		Game.Run("mouse down Ball1 160 420");                                  // still plays its five from the start
		Game.Run("trigger Bird Ball1");
		Game.Frames(20);
		Assert.NotNull(GameObject.Find("BirdSplatPrefab(Clone)"));
		Game.Frames(20);
		Assert.Null(GameObject.Find("BirdSplatPrefab(Clone)"));
	}

	[Fact]
	public void StackOneClearedJustBeforeItsMinuteEndsGoesOnToStackTwoWithItsBalls()
	{
		StartStack(Id.chl_stk01);
		// The minute is 3000 frames (still playing at 2990, over by 3010); 2800 leaves 200, and
		// seven scores at six frames each take 42.
		Game.Frames(2800);
		for (int n = 0; n < 7; n++) Score();      // 3, 5 and 7 in a row: the stack cleared
		Game.Frames(300);                         // the minute runs out, then the cleared stack's five seconds
		Assert.Equal(1, GuiScript.GetInstance().CurrentStack);
		Assert.Equal(A.State.PlayingChallenge, GuiScript.GetInstance().CurrentState);
		Assert.NotNull(GameObject.Find("Ball1"));
	}

	[Fact]
	public void StackOneEndsAfterAMinuteAndExitFromPauseReachesTheMainMenuWithTimeRunning()
	{
		StartStack(Id.chl_stk01);
		Game.Frames(2990);
		Assert.Equal(A.State.PlayingChallenge, GuiScript.GetInstance().CurrentState);
		Game.Frames(20);
		Assert.Equal(A.State.GameOverChallenge, GuiScript.GetInstance().CurrentState);
		Assert.Null(GameObject.Find("Ball1"));

		Game.Click(Game.Text(Id.mnu_btn_restart));
		Assert.Equal(A.State.PlayingChallenge, GuiScript.GetInstance().CurrentState);
		Assert.NotNull(GameObject.Find("Ball1"));
		Game.Run("key Escape");
		Game.Frames(2);
		Assert.Equal(0f, Time.timeScale);
		Game.Click(Game.Text(Id.mnu_btn_back2main));
		Game.Frames(2);
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
		// Leaving from the pause starts time again.
		Assert.Equal(1f, Time.timeScale);
	}
}
