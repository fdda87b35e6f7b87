// The scenes and prefabs of the game, as the host builds them: the plainest set of game objects, with the game's
// scripts, names, tags and children that the scripts look up. Scene indices follow the game's build order.
using System;
using UnityEngine;

public static partial class Scenes
{
	public static void RegisterAll()
	{
		Engine.RegisterScene("LoadingScene", BuildLoadingScene);
		Engine.RegisterScene("MainMenuScene", BuildMainMenuScene);
		RegisterPracticeScene();
		RegisterArcadeScene();
		RegisterChallengeScene();
		RegisterBuyMode();
	}

	/// <summary>A game object with its scripts, under a parent when one is given.</summary>
	public static GameObject Make(string p_name, string p_tag, Transform p_parent, params Type[] p_scripts)
	{
		GameObject go = new GameObject(p_name);
		if (p_tag != null) go.tag = p_tag;
		if (p_parent != null) go.transform.parent = p_parent;
		foreach (Type script in p_scripts) go.AddComponent(script);
		return go;
	}

	/// <summary>The main camera (tag MainCamera) with its scripts.</summary>
	public static GameObject MainCamera(params Type[] p_scripts)
	{
		GameObject camera = Make("Main Camera", "MainCamera", null, typeof(Camera));
		foreach (Type script in p_scripts) camera.AddComponent(script);
		return camera;
	}

	private static void BuildLoadingScene()
	{
		GameObject camera = MainCamera(typeof(LoadingAnimationHandlerScript), typeof(TimerManagerHandlerScript));
		Make("Star1", null, camera.transform);
		Make("Star2", null, camera.transform);
		Make("Loading", null, null, typeof(Loading2Script));
	}

	private static void BuildMainMenuScene()
	{
		MainCamera(typeof(TimerManagerHandlerScript), typeof(ServerComScript));
		Make("MainCore", null, null, typeof(MainCoreScript));
		Make("ItemManager", null, null, typeof(ItemManagerScript)).GetComponent<ItemManagerScript>().OnInitialization = true;
		Make("GameSoundManager", null, null, typeof(GameSoundManagerScript));
		AddMessageScripts();
	}
}
