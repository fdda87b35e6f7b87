// Scene 3 "ArcadeScene" (also loaded as "ClassicArcadeScene"): the court, the main camera with ArcadeGameCoreScript and
// its timers, the scene's own "Basketball GUI", the scripts a game scene runs, and the arcade's ball prefabs.
using UnityEngine;

public static partial class Scenes
{
	private static void RegisterArcadeScene()
	{
		Engine.RegisterScene("ArcadeScene", BuildArcadeScene);
		Engine.RegisterSceneAlias("ClassicArcadeScene", "ArcadeScene");
		// the power-up of the level and the shots in a row (PowerUpScript's hot-shot double points) ride on the balls, not
		// on the camera: the core creates them once the level's clock (timer 200) is set and destroys them when the level
		// ends, so each level draws its own power-up
		Engine.RegisterPrefab("prefabs/ArcadeBallsPrefab", () => BuildBalls("ArcadeBallsPrefab", "ArcadeBalls", typeof(MouseControlScript),
			typeof(BallControllerScript), typeof(PowerUpScript), typeof(BallPowerupScript), typeof(ConsecutiveCounterScript)));
		Engine.RegisterPrefab("prefabs/BonusBallHolderPrefab", () => Make("BonusBallHolderPrefab", null, null, typeof(BonusBallControllerScript)));
		Engine.RegisterPrefab("prefabs/BonusBallPrefab", () => Ball("BonusBallPrefab", null, null,
			typeof(BonusBallPropScript), typeof(BonusBallStreakScript), typeof(MouseControlScript), typeof(ShadowScript)));
		RegisterCourtPrefabs();
		RegisterPowerUps();
	}

	private static void BuildArcadeScene()
	{
		BuildCourt();
		Make("Basketball GUI", null, null, typeof(GuiScript));
		Make("GameEffectsReceiver", null, null, typeof(GameEffectsReceiverScript));
		Make("GameSoundManager", null, null, typeof(GameSoundManagerScript));
		Make("SocialNetworkManager", null, null, typeof(SocialNetworkManagerScript));
		Make("UnlockedReward", null, null, typeof(UnlockedRewardScript));
		Make("ItemManager", null, null, typeof(ItemManagerScript));
		AddMessageScripts();
		// last: a continued game's Start already sends the stage and the scoreboard's state, so the scoreboard and
		// the reward script must have started before the core does
		MainCamera(typeof(ArcadeGameCoreScript), typeof(TimerManagerHandlerScript));
	}
}
