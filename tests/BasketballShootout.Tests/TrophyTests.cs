// Achievements, their notices and the trophy room: the first practice game is unlocked, slides in as a notice and shows
// unlocked in the trophy room; then the counts AchievementObserverScript keeps towards birds, bank shots and stages.
using System.Linq;
using UnityEngine;
using Xunit;
using AM = AchievementManagerScript;

public class TrophyTests
{
	private static void Send(GameEventScript p_id, object p_data = null)
	{
		EventManagerScript.GetInstance().DispatchEvent(new EventObjectScript { ID = p_id, data = p_data });
	}

	private static GUI.Control Notice(string p_text)
	{
		// A notice is drawn as a labelLeft label holding the achievement's description.
		return GUI.Controls.FirstOrDefault(c => c.style == "labelLeft" && c.text == p_text);
	}

	[Fact]
	public void FirstPracticeGameIsUnlockedNotifiedAndShownUnlockedInTheTrophyRoom()
	{
		Game.StartAtMainMenu();
		AchievementObjectScript practice = (AchievementObjectScript)AM.GetAllAchievements()[AM.ACHIEVEMENT_PLAYED_PRACTICE_MODE];
		// GetAllAchievements holds one entry for each of allAchievements.
		Assert.Equal(AM.allAchievements.Length, AM.GetAllAchievements().Count);
		Assert.False(AM.AchievementIsUnlocked(AM.ACHIEVEMENT_PLAYED_PRACTICE_MODE));
		Game.Click("Play");
		Game.Click("Practice");
		Assert.True(AM.AchievementIsUnlocked(AM.ACHIEVEMENT_PLAYED_PRACTICE_MODE));

		// The notice starts off screen to the left, reaches x 0 within 110 frames, and is past
		// -200 after 250 more.
		Assert.True(Notice(practice.description).rect.x < 0);   // slides in...
		Game.Frames(110);
		Assert.Equal(0f, Notice(practice.description).rect.x);  // ...shows...
		Game.Frames(250);
		Assert.True(Notice(practice.description).rect.x < -200); // ...and slides out

		Game.Click(string.Empty);
		Game.Click(Game.Text(EvtarelExtValues.id.mnu_btn_back2main));
		Game.Click(Game.Text(EvtarelExtValues.id.mnu_btn_mystuff));
		Game.Click(Game.Text(EvtarelExtValues.id.mnu_btn_trophy));
		int title = GUI.Controls.FindIndex(c => c.text == practice.title && c.style == "boxAchv");
		// The texture drawn just before an achievement's title box shows whether it is locked.
		// These checks rest on that drawing order.
		Assert.Equal("[TrophyUnlockedTexture]", GUI.Controls[title - 1].text);
		AchievementObjectScript hippo = (AchievementObjectScript)AM.GetAllAchievements()[AM.ACHIEVEMENT_HAPPY_HIPPO];
		int locked = GUI.Controls.FindIndex(c => c.text == hippo.title && c.style == "boxAchv");
		Assert.Equal("[TrophyLockedTexture]", GUI.Controls[locked - 1].text);

		Game.Click("[TrophyUnlockedTexture]");                  // a trophy's title and description, until the next tap
		Assert.NotNull(GUI.Controls.Find(c => c.text == practice.title + " \n" + practice.description));
		// A tap where nothing is drawn closes the title and description.
		Game.Tap(160, 100);                                     // where nothing is drawn
		Assert.DoesNotContain(GUI.Controls, c => c.style == "boxAchv" && c.text.Contains(" \n"));

		Game.Click(string.Empty);  // back
		Assert.NotNull(Game.Control(Game.Text(EvtarelExtValues.id.mnu_btn_trophy)));
	}

	[Fact]
	public void ObserverCountsBirdsStagesAndBankShotsButNotInPracticeNorTwiceAfterASceneChange()
	{
		// a bank shot in practice does not count
		Game.StartAtMainMenu();
		Game.Click("Play");
		Game.Click("Practice");
		Game.Run("mouse down Ball2 160 100");
		Game.Run("mouse up Ball2 160 300");
		foreach (string trigger in new[] { "Backboard", "checkerOne", "checkerTwo" }) Game.Run("trigger Ball2 " + trigger);
		Game.Frames(1);
		// Bank shots in practice are not counted.
		Assert.Equal(0, AM.GetValue(AM.BANK_SHOT_COUNT));

		// back in the main menu, its observer alone counts
		Game.Click(string.Empty);
		Game.Click(Game.Text(EvtarelExtValues.id.mnu_btn_back2main));
		int unlocked = 0;
		// Count the unlock events, to show each one is sent once after the scene change.
		EventManagerScript.GetInstance().AddEventListener(e => { if (e.ID == GameEventScript.EVENT_ACHIVEMENT_UNLOCKED) unlocked++; });

		for (int i = 0; i < 4; i++) Send(GameEventScript.EVENT_BIRD_HIT);
		Assert.Equal(4, AM.GetValue(AM.BIRD_HIT_COUNT));
		Assert.False(AM.AchievementIsUnlocked(AM.ACHIEVEMENT_BIRD_V_BALL));
		Send(GameEventScript.EVENT_BIRD_HIT);
		Assert.True(AM.AchievementIsUnlocked(AM.ACHIEVEMENT_BIRD_V_BALL));
		// The fifth bird hit unlocks the achievement and sets the count back to 0.
		Assert.Equal(0, AM.GetValue(AM.BIRD_HIT_COUNT));

		Send(GameEventScript.EVENT_SET_ARCADE_STAGE, 2);
		Assert.True(AM.AchievementIsUnlocked(AM.ACHIEVEMENT_PLAYED_STAGE_2));
		// Stage 2 unlocks only its own achievement, not the ones for earlier stages.
		Assert.False(AM.AchievementIsUnlocked(AM.ACHIEVEMENT_PLAYED_STAGE_1));
		// Two unlocks in all: the birds and stage 2.
		Assert.Equal(2, unlocked);

		Send(GameEventScript.EVENT_HIT_BOARD);
		Send(GameEventScript.EVENT_ADDSCORE, 1);
		Send(GameEventScript.EVENT_BALL_GROUNDED);   // a grounded ball ends the bank shot
		Send(GameEventScript.EVENT_ADDSCORE, 1);
		// Only the basket after the board hit counts, because the grounded ball ended the bank
		// shot before the second one.
		Assert.Equal(1, AM.GetValue(AM.BANK_SHOT_COUNT));
	}
}
