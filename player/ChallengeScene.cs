// Scene 4 "ChallengeScene": the court, the main camera with ChallengeCoreScript and its timers, the scene's own
// "Basketball GUI", StackManagerScript that counts the challenges, the reward, the bird, the scripts a game scene runs,
// and the challenge balls and the bird's splat that the scripts instantiate.
using UnityEngine;

public static partial class Scenes
{
	private static void RegisterChallengeScene()
	{
		Engine.RegisterScene("ChallengeScene", BuildChallengeScene);
		Engine.RegisterPrefab("prefabs/ChallengeBallsPrefab", BuildChallengeBalls);
		Engine.RegisterPrefab("prefabs/BirdSplatPrefab", () => Make("BirdSplatPrefab", null, null, typeof(Renderer), typeof(BirdSplatScript)));
	}

	private static void BuildChallengeScene()
	{
		MainCamera(typeof(TimerManagerHandlerScript), typeof(ChallengeCoreScript));
		BuildCourt();
		Make("Basketball GUI", null, null, typeof(GuiScript));
		Make("StackManager", null, null, typeof(StackManagerScript), typeof(UnlockedRewardScript));
		Make("GameEffectsReceiver", null, null, typeof(GameEffectsReceiverScript));
		Make("GameSoundManager", null, null, typeof(GameSoundManagerScript));
		Make("ItemManager", null, null, typeof(ItemManagerScript));
		AddMessageScripts();

		// the bird flies over the ring in stacks 2 and 4; a thrown ball hits it
		GameObject bird = Make("Bird", "Bird", null, typeof(Renderer), typeof(BirdScript));
		bird.AddComponent<Collider>().isTrigger = true;
		bird.transform.position = new Vector3(9.3f, 3.2f, -1.2f);
	}

	/// <summary>The five balls Ball1..Ball5 (named and tagged so), thrown with the mouse (ChallengeMouseControlScript) or a
	/// touch (ChallengeBallControllerScript on the root, which also counts the shots made in a row).</summary>
	private static GameObject BuildChallengeBalls()
	{
		GameObject root = Make("ChallengeBallsPrefab", null, null, typeof(ChallengeBallControllerScript), typeof(ConsecutiveCounterScript));
		for (int n = 1; n <= 5; n++)
		{
			GameObject ball = Make("Ball" + n, "Ball" + n, root.transform, typeof(Rigidbody), typeof(Collider), typeof(Renderer));
			ball.layer = 8;
			ball.transform.localPosition = new Vector3((n - 3) * 0.3f, 0, 0);
			ball.AddComponent<BallPropScript>().ballNumber = n;
			ball.AddComponent<ChallengeMouseControlScript>();
			ball.AddComponent<ShadowScript>();
		}
		return root;
	}
}
