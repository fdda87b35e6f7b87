// The host program: what the Unity player does for the game on a phone, reduced to a console.
// Usage: dotnet run --project player [-- --prefs FILE] [--server URL]; then one command a line (see README.md).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Console host standing in for the Unity player. Commands come from standard input and replies go
/// to standard output.
/// </summary>
public static class Player
{
	public static int Main(string[] p_args)
	{
		string prefs = "playerprefs.txt";
		ServerComScript.serverUrl = "http://127.0.0.1:8080/";
		// Stops one short of the end, so a trailing --prefs or --server with no value is ignored.
		// Unknown arguments are skipped.
		for (int i = 0; i + 1 < p_args.Length; i++)
		{
			if (p_args[i] == "--prefs") prefs = p_args[++i];
			else if (p_args[i] == "--server") ServerComScript.serverUrl = p_args[++i];
		}
		Start(prefs);
		string line;
		// Ends when input runs out, when a frame requests quit, or when Run answers null. The
		// prefs are saved in every case.
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
		{
			string reply = Run(line);
			if (reply == null) break;
			if (reply.Length > 0) Console.WriteLine(reply);
		}
		PlayerPrefs.Save();
		return 0;
	}

	/// <summary>Registers the scenes and prefabs, keeps the prefs in the file, and loads the first scene.</summary>
	public static void Start(string p_prefsFile)
	{
		// Start can run more than once. The quit flag is cleared so a quit from an earlier run
		// does not end the new one.
		Engine.Reset();
		Application.quitRequested = false;
		PlayerPrefs.UseFile(p_prefsFile);
		// Scenes are registered before LoadLevel(0), which needs them.
		Scenes.RegisterAll();
		Engine.LoadLevel(0);
	}

	/// <summary>Runs one typed command; answers what it prints, or null for quit.</summary>
	public static string Run(string p_command)
	{
		// Empty entries are removed, so repeated spaces make no empty words. A blank line answers
		// an empty string, which prints nothing.
		string[] w = p_command.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return string.Empty;
		try
		{
			switch (w[0])
			{
				case "frames":
					// Stops early if a frame requests quit partway through the count.
					for (int n = int.Parse(w[1]); n > 0 && !Application.quitRequested; n--) Engine.Frame();
					return string.Empty;
				case "screen":
					return string.Join(Environment.NewLine, GUI.Controls.Select(c => c.ToString()));
				case "click":
					Input.Click(Number(w[1]), Number(w[2]));
					return string.Empty;
				case "key":
					Input.Key(w[1]);
					return string.Empty;
				case "mouse":
					Engine.Mouse(Find(w[2]), w[1] == "down", Number(w[3]), Number(w[4]));
					return string.Empty;
				case "trigger":
				case "untrigger":
					Engine.Trigger(Find(w[1]), Find(w[2]), w[0] == "trigger");
					return string.Empty;
				case "focus":
					Engine.Broadcast("OnApplicationFocus", bool.Parse(w[1]));
					return string.Empty;
				case "pause":
					Engine.Broadcast("OnApplicationPause", true);
					return string.Empty;
				case "objects":
					return string.Join(Environment.NewLine, Engine.Objects.Select(Describe));
				case "quit":
					return null;
				default:
					return "unknown command: " + w[0];
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException || e is OverflowException)
		{
			return "bad command: " + p_command + " (" + e.Message + ")";
		}
	}

	/// <summary>
	/// Invariant culture, so "0.5" parses the same whatever the machine's locale.
	/// </summary>
	private static float Number(string p_text) { return float.Parse(p_text, CultureInfo.InvariantCulture); }

	private static GameObject Find(string p_name)
	{
		GameObject go = GameObject.Find(p_name);
		// An ArgumentException lets Run turn a missing name into a "bad command" reply.
		if (go == null) throw new ArgumentException("no active object named " + p_name);
		return go;
	}

	/// <summary>
	/// One line per object: name, [tag], its MonoBehaviour type names joined by commas, then the
	/// TextMesh text in quotes if it has one.
	/// </summary>
	private static string Describe(GameObject p_object)
	{
		TextMesh text = p_object.GetComponent<TextMesh>();
		return p_object.name + " [" + p_object.tag + "] "
			+ string.Join(",", p_object.Components.OfType<MonoBehaviour>().Select(c => c.GetType().Name))
			+ (text != null ? " \"" + text.text + "\"" : string.Empty);
	}
}
