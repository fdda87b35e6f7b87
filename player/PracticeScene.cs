// Scene 2 "PracticeScene": the court, the main camera with PracticeCoreScript, the scene's own "Basketball GUI" (the
// main menu destroys its own before loading the scene), the scripts a game scene runs, and the practice balls.
using UnityEngine;

public static partial class Scenes
{
	private static void RegisterPracticeScene()
	{
		Engine.RegisterScene("PracticeScene", BuildPracticeScene);
		Engine.RegisterPrefab("prefabs/PracticeBallPrefab", () => BuildBalls("PracticeBallPrefab", null, typeof(MouseControlScript), typeof(BallControllerScript)));
	}

	private static void BuildPracticeScene()
	{
		// before PracticeCoreScript: its Start readies the balls the theme is applied to once they are made
		Make("ItemManager", null, null, typeof(ItemManagerScript));
		MainCamera(typeof(PracticeCoreScript), typeof(TimerManagerHandlerScript));
		BuildCourt();
		Make("Basketball GUI", null, null, typeof(GuiScript));
		Make("GameEffectsReceiver", null, null, typeof(GameEffectsReceiverScript));
		Make("GameSoundManager", null, null, typeof(GameSoundManagerScript));
		AddMessageScripts();
	}
}
