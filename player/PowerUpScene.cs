// The arcade's power-ups: the teleport ball's portal prefab (PowerUpScript, BallPowerupScript and the shot counter ride
// on the arcade balls; GameEffectsReceiverScript adds BallIconScript, TeleportBallScript and the TeleportWall).
using UnityEngine;

public static partial class Scenes
{
	private static void RegisterPowerUps()
	{
		Engine.RegisterPrefab("prefabs/PortalPrefab", () => Make("PortalPrefab", null, null, typeof(Renderer), typeof(ParticleEmitter)));
	}
}
