// The achievement and message objects of a scene: AchievementObserverScript unlocks what the player achieves, and
// MessageManagerScript turns achievements, challenges, power-ups and new items into the notification that
// MessageNotifierScript slides in (on the main camera's timers).
using UnityEngine;

public static partial class Scenes
{
	/// <summary>Adds the achievement observer, the message manager and the notifier to the scene being built.</summary>
	public static void AddMessageScripts()
	{
		Make("AchievementObserver", null, null, typeof(AchievementObserverScript));
		Make("MessageManager", null, null, typeof(MessageManagerScript), typeof(MessageNotifierScript));
	}
}
