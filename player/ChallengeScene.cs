// Scene 4 "ChallengeScene": the court, the main camera with ChallengeCoreScript and its timers, the scene's own
// "Basketball GUI", StackManagerScript that counts the challenges, the reward, the bird, the scripts a game scene runs,
// and the challenge balls and the bird's splat that the scripts instantiate.
using UnityEngine;

public static partial class Scenes
{
	private static void RegisterChallengeScene()
	{
		Engine.RegisterScene("ChallengeScene", BuildChallengeScene);
		// thrown with the mouse (ChallengeMouseControlScript) or a touch (ChallengeBallControllerScript), counting the shots made in a row
		Engine.RegisterPrefab("prefabs/ChallengeBallsPrefab", () => BuildBalls("ChallengeBallsPrefab", null, typeof(ChallengeMouseControlScript),
			typeof(ChallengeBallControllerScript), typeof(ConsecutiveCounterScript)));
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
}
