/*
 * Shared types the game's scripts exchange: the arcade and challenge game states, the power-ups,
 * achievements and challenges, the button codes the GUI sends for each mode, and the record of one
 * challenge stack. The class only declares types and keeps no state. Members without a number
 * count on by one from the member before, so ArcadeGameState runs from 0 (Starting) to 10
 * (GameResult) and PowerUpList from 0 (None) to 4 (TeleportBall).
 */
using UnityEngine;
using System.Collections.Generic;

public class CommonEventDataScript {

	public enum ArcadeGameState {
		Starting = 0,
		Playing,
		Pause,
		GameOver,
		TimesUp,
		BonusPlaying,
		BonusFinished,
		ArcadeCleared,
		Advertisements,
		GameObjectives,
		GameResult
	}

	public enum PowerUpList {
		None,
		BiggerRing,
		SlowTime,
		SmallerBall,
		TeleportBall
	}

	public enum AchievementList {
		PracticeMakesPerfect,
		HappyHippo,
		SadHippo,
		TripleTheBonus,
		BankIsOpen,
		Perfect10,
		ChallengeAccepted,
		ChallengeCompleted,
		BirdVsBalls,
		GlitteringPrizes,
		FullyEquipped,
		FirstBuy,
		GotaNewBall,
		GotaNewTheme,
		PlayedStage1,
		PlayedStage2,
		PlayedStage3
	}

	public enum ChallengeList {
		ThreeInARow,
		FiveInARow,
		SevenInARow,
		ScoredFivePts,
		HitTwoBirds,
		ThreeBankShots,
		ThreeRingLessShots,
		OneWallShots,
		OneBankShot,
		OneRinglessShot
	}

	public enum ChallengeGameState {
		Playing,
		Pause,
		StackSelection,
		StackCleared,
		GameOver
	}

	// The GUI's events share EVENT_GUI_STATE: each mode's numbers lie in their own range,
	// so a listener never takes another mode's button for one of its own.
	public enum GuiEventArcadeData {
		Pause = 0,
		Restart,
		Resume,
		ExitArcade,
		GoToAds,
		CancelAds,
		ObjectiveOk,
		ResultOk,
		BonusOk,
		Powerup
	}

	public enum GuiEventChallengeData {
		/// <summary>
		/// Stack1 is 100 and Exit is 107. The arcade's codes run 0 to 9, practice's 200 to 202 and
		/// the main menu's 300 to 305, so no two modes share a number.
		/// </summary>
		Stack1 = 100,
		Stack2,
		Stack3,
		Stack4,
		Pause,
		Resume,
		Back,
		Exit
	}

	public enum GuiEventPracticeData {
		Pause = 200,
		Resume,
		Exit
	}

	public enum GuiEventMainMenuData {
		ArcadeModeNew = 300,
		ArcadeModeContinue,
		PracticeMode,
		ChallengeMode,
		Exit,
		BackFromGoodies
	}

	/// <summary>
	/// Being a struct, an assignment copies the counters, but every copy shares one challengeStatus
	/// dictionary. A default StackStruct has a null dictionary.
	/// </summary>
	public struct StackStruct {
		public int stackNum;
		public int totalChallenges;
		public int totalFinish;
		public bool isStackFinish;
		public Dictionary<string, bool> challengeStatus;
	}
}
