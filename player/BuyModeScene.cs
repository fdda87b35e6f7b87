// The store's scene: BuySceneScript asks the billing plug-in for the product MainCoreScript.currentLevel names,
// and the prefab "prefabs/BSAndroidEventListener" takes the answer.
using UnityEngine;

public static partial class Scenes
{
	private static void RegisterBuyMode()
	{
		Engine.RegisterScene("BuyModeScene", BuildBuyModeScene);
		Engine.RegisterPrefab("prefabs/BSAndroidEventListener", () => Make("BSAndroidEventListener", null, null, typeof(BSAndroidEventListenerScript)));
	}

	private static void BuildBuyModeScene()
	{
		MainCamera();
		Make("BuyScene", null, null, typeof(BuySceneScript));
	}
}
