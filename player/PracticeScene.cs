// Scene 2 "PracticeScene": the court, the main camera with PracticeCoreScript, the scene's own "Basketball GUI" (the
// main menu destroys its own before loading the scene), the scripts a game scene runs, and the practice balls.
using UnityEngine;

public static partial class Scenes
{
	private static void RegisterPracticeScene()
	{
		Engine.RegisterScene("PracticeScene", BuildPracticeScene);
		Engine.RegisterPrefab("prefabs/PracticeBallPrefab", BuildPracticeBalls);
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

	/// <summary>The five balls Ball1..Ball5 as in the arcade (named and tagged so, each with its number, mouse control, shadow and trail).</summary>
	private static GameObject BuildPracticeBalls()
	{
		GameObject root = Make("PracticeBallPrefab", null, null, typeof(BallControllerScript));
		for (int n = 1; n <= 5; n++)
		{
			GameObject ball = ArcadeBall("Ball" + n, "Ball" + n, root.transform, typeof(BallPropScript), typeof(MouseControlScript), typeof(ShadowScript));
			ball.transform.localPosition = new Vector3((n - 3) * 0.3f, 0, 0);
			ball.GetComponent<BallPropScript>().ballNumber = n;
			Make("Trail", null, ball.transform, typeof(ParticleEmitter));
		}
		return root;
	}
}
