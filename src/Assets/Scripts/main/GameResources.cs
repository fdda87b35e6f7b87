using UnityEngine;

/// <summary>
/// GameResources.
/// - Contains the directories of all effect prefabs to be used for the alley oop shots
/// - Pass this to the alley oop particle effect script
/// </summary>
public class GameResources {
	// Particle Effects
	public const string EFFECT_BALLTRAIL_PREFAB_PATH 	= "prefabs/StarTrailPrefab";
	public const string EFFECT_FIREWORKS_PREFAB_PATH 	= "prefabs/FireworksEffectPrefab";
	public const string EFFECT_SPARKLE_PREFAB_PATH 		= "prefabs/SparkleEffectPrefab";
}
