// Drives the game as the player does: the player's scenes on the engine stand-in, typed commands, the recorded screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests run one at a time, as the assembly attribute sets, since they share the player, this log
/// and the game's statics.
/// </summary>
public static class Game
{
	public static readonly List<string> Log = new List<string>();

	/// <summary>Starts the player on fresh prefs and runs the splash until the main menu shows.</summary>
	public static void StartAtMainMenu()
	{
		Log.Clear();
		// Engine output goes into Log, emptied on each start.
		Engine.Output = Log.Add;
		// a new process: the game's statics as at launch
		MainCoreScript.currentLevel = 0;
		MainCoreScript.itemSuccesfullyBought = string.Empty;
		ArcadeGamePropsScript.isInGameAds = false;
		// A new prefs file named by a GUID, so no earlier test's saves carry over.
		Player.Start(Path.Combine(Path.GetTempPath(), "bbs-" + Guid.NewGuid() + ".txt"));
		Frames(80);
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
	}

	public static void Frames(int p_count) { Run("frames " + p_count); }

	public static string Run(string p_command)
	{
		string reply = Player.Run(p_command);
		// A null reply counts as empty; "bad command" in any reply fails the test.
		Assert.DoesNotContain("bad command", reply ?? string.Empty);
		return reply;
	}

	public static GUI.Control Control(string p_text)
	{
		// Boxes and labels show text but take no click, so a label with a button's text is passed
		// over.
		return GUI.Controls.FirstOrDefault(c => c.text == p_text && c.kind != "box" && c.kind != "label");
	}

	/// <summary>Clicks the control that shows this text, and runs the frames that press and release it.</summary>
	public static void Click(string p_text)
	{
		GUI.Control control = Control(p_text);
		Assert.True(control != null, "no control \"" + p_text + "\" on screen:\n" + Run("screen"));
		// One pixel inside the top-left corner.
		Tap(control.rect.x + 1, control.rect.y + 1);
	}

	/// <summary>A tap at a screen point, the frames that press and release it, and the one that draws what follows.</summary>
	public static void Tap(float p_x, float p_y)
	{
		Run(string.Format(CultureInfo.InvariantCulture, "click {0} {1}", p_x, p_y));
		Frames(3);
	}

	public static string Text(EvtarelExtValues.id p_id) { return (string)EvtarelExt.Localization.GetValue(p_id); }
}
