// Scene 3 "ArcadeScene" (also loaded as "ClassicArcadeScene"): the court, the main camera with ArcadeGameCoreScript and
// its timers, the scene's own "Basketball GUI", the scripts a game scene runs, and the arcade's ball prefabs.
using UnityEngine;

public static partial class Scenes
{
	private static void RegisterArcadeScene()
	{
		Engine.RegisterScene("ArcadeScene", BuildArcadeScene);
		Engine.RegisterSceneAlias("ClassicArcadeScene", "ArcadeScene");
		Engine.RegisterPrefab("prefabs/ArcadeBallsPrefab", BuildArcadeBalls);
		Engine.RegisterPrefab("prefabs/BonusBallHolderPrefab", () => Make("BonusBallHolderPrefab", null, null, typeof(BonusBallControllerScript)));
		Engine.RegisterPrefab("prefabs/BonusBallPrefab", () => ArcadeBall("BonusBallPrefab", null, null,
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

	/// <summary>The five balls Ball1..Ball5 (named and tagged so), each with its number, mouse control, shadow and trail.
	/// PowerUpScript sits on them, not on the camera: the core creates the balls once the level's clock (timer 200) is
	/// set and destroys them when the level ends, so each level draws its own power-up.</summary>
	private static GameObject BuildArcadeBalls()
	{
		// the power-up of the level and the shots in a row (PowerUpScript's hot-shot double points) ride on the balls
		GameObject root = Make("ArcadeBallsPrefab", "ArcadeBalls", null, typeof(BallControllerScript),
			typeof(PowerUpScript), typeof(BallPowerupScript), typeof(ConsecutiveCounterScript));
		for (int n = 1; n <= 5; n++)
		{
			GameObject ball = ArcadeBall("Ball" + n, "Ball" + n, root.transform, typeof(BallPropScript), typeof(MouseControlScript), typeof(ShadowScript));
			ball.transform.localPosition = new Vector3((n - 3) * 0.3f, 0, 0);
			ball.GetComponent<BallPropScript>().ballNumber = n;
			Make("Trail", null, ball.transform, typeof(ParticleEmitter));
		}
		return root;
	}

	/// <summary>A ball: rigidbody, collider and renderer on the balls' layer, with its scripts.</summary>
	private static GameObject ArcadeBall(string p_name, string p_tag, Transform p_parent, params System.Type[] p_scripts)
	{
		GameObject ball = Make(p_name, p_tag, p_parent, typeof(Rigidbody), typeof(Collider), typeof(Renderer));
		ball.layer = 8;
		foreach (System.Type script in p_scripts) ball.AddComponent(script);
		return ball;
	}
}
