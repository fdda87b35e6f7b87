// The court shared by the arcade, challenge and practice scenes: the objects their scripts look up by name or tag.
// Each scene adds its own main camera, its "Basketball GUI" object (GuiScript: the core scripts destroy it by name when
// they leave) and its scripts; the court holds the objects and the scripts that belong to them. RegisterCourtPrefabs
// registers the prefabs the court's and the balls' scripts load (shadow, effects).
using System;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>Floor, walls, roof, the platform with the scoreboard and the ring board, the triggers the balls report,
	/// the light, the ball spawn point and the bonus hippo.</summary>
	public static void BuildCourt()
	{
		Make("Floor", null, null, typeof(Renderer));
		CourtTrigger(Make("FloorCollider", "FloorTrigger", null));
		CourtTrigger(Make("LeftWall", "leftwall", null, typeof(Renderer)));
		CourtTrigger(Make("RightWall", "rightwall", null, typeof(Renderer)));
		Make("BackWall", null, null, typeof(Renderer));
		Make("Roof", null, null, typeof(Renderer));
		Make("Point light", null, null, typeof(Light)).light.intensity = GameEffectsScript.MAX_INTENSITY;
		Make("BallSpawnPt", null, null).transform.position = new Vector3(9.32666f, 1.353579f, -1.988038f);

		Transform platform = Make("Platform", null, null).transform;

		// Scoreboard: ScoreboardScript with the blue and red lights, then the light patterns that read them (off until the game sets one).
		GameObject scoreboard = Make("Scoreboard", null, platform);
		Make("ScoreboardCanvas", null, scoreboard.transform, typeof(Renderer));
		Transform blue = Make("Blue", null, scoreboard.transform).transform;
		Transform red = Make("Red", null, scoreboard.transform).transform;
		for (int n = 1; n <= 26; n++)
		{
			Make("BlueLightOn" + n, null, blue, typeof(Renderer));
			Make("RedLightOn" + n, null, red, typeof(Renderer));
		}
		scoreboard.AddComponent<ScoreboardScript>();
		scoreboard.AddComponent<PatternScript>().enabled = false;
		scoreboard.AddComponent<RunningLightScript>().enabled = false;

		Transform texts = Make("ScoreboardTextPrefab", null, platform).transform;
		foreach (string text in new[] { "LevelInfo", "TimeInfo", "ScoreInfo", "GoalInfo", "LevelTag", "TimeTag", "ScoreTag", "GoalTag" })
			Make(text, null, texts, typeof(TextMesh), typeof(Renderer));
		texts.gameObject.AddComponent<ScoreboardTextScript>();

		// Ring board: moved in stages 2 and 3 by its two scripts (off until the game turns one on).
		GameObject board = Make("RingBoardHolder", "ringBoard", platform);
		board.transform.position = new Vector3(9.338867f, 2.5f, -1.2f);
		CourtTrigger(Make("Backboard", "Board", board.transform, typeof(Renderer)));
		Transform ringNet = Make("RingNet", null, board.transform).transform;
		Transform ring = Make("Ring", null, ringNet).transform;
		CourtTrigger(Make("RingCollider", "Ring", ring, typeof(Renderer)));
		Transform checkerOne = CourtTrigger(Make("checkerOne", "RingHit", ring)).transform;
		Make("SparkleEffect", null, checkerOne, typeof(ParticleEmitter));
		CourtTrigger(Make("checkerTwo", "RingHit2", ring));
		Transform net = Make("Net", null, ring, typeof(Animation), typeof(NetAnimationScript)).transform;
		Make("BoneNetholder", null, net);
		Make("NetBone", null, net, typeof(Renderer));
		board.AddComponent<BoardSideToSideScript>().enabled = false;
		board.AddComponent<BoardBackForwardScript>().enabled = false;

		// The bonus stage's hippo: its model and the trigger the bonus balls score in.
		GameObject hippo = Make("BonusHippo", "BonusHippo", null, typeof(Animation), typeof(HippoAnimationScript));
		Make("Hippo", null, hippo.transform, typeof(Renderer));
		CourtTrigger(Make("BonusHit", "BonusHit", hippo.transform));
	}

	/// <summary>The ball's shadow (ShadowScript) and the particle effects of GameResources.</summary>
	public static void RegisterCourtPrefabs()
	{
		Engine.RegisterPrefab("prefabs/shadowprefab", () => Make("shadowprefab", null, null, typeof(Renderer)));
		foreach (string effect in new[] { "StarTrailPrefab", "FireworksEffectPrefab", "SparkleEffectPrefab" })
		{
			string name = effect;
			Engine.RegisterPrefab("prefabs/" + name, () => Make(name, null, null, typeof(ParticleEmitter)));
		}
	}

	/// <summary>Gives an object a trigger collider, as the balls' triggers have.</summary>
	private static GameObject CourtTrigger(GameObject p_object)
	{
		p_object.AddComponent<Collider>().isTrigger = true;
		return p_object;
	}

	/// <summary>A balls prefab: its root with its scripts, and the five balls Ball1..Ball5 (named and tagged so), each with
	/// its number, the mouse control, a shadow and a trail.</summary>
	private static GameObject BuildBalls(string p_name, string p_tag, System.Type p_control, params System.Type[] p_rootScripts)
	{
		GameObject root = Make(p_name, p_tag, null, p_rootScripts);
		for (int n = 1; n <= 5; n++)
		{
			GameObject ball = Ball("Ball" + n, "Ball" + n, root.transform, typeof(BallPropScript), p_control, typeof(ShadowScript));
			ball.transform.localPosition = new Vector3((n - 3) * 0.3f, 0, 0);
			ball.GetComponent<BallPropScript>().ballNumber = n;
			Make("Trail", null, ball.transform, typeof(ParticleEmitter));
		}
		return root;
	}

	/// <summary>A ball: rigidbody, collider and renderer on the balls' layer, with its scripts.</summary>
	private static GameObject Ball(string p_name, string p_tag, Transform p_parent, params System.Type[] p_scripts)
	{
		GameObject ball = Make(p_name, p_tag, p_parent, typeof(Rigidbody), typeof(Collider), typeof(Renderer));
		ball.layer = 8;
		foreach (System.Type script in p_scripts) ball.AddComponent(script);
		return ball;
	}
}
