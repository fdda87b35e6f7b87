// Stand-in for the Unity engine's runtime services the scripts call: time, screen, application, input, player prefs,
// resources, logging, the plain components (camera, renderer, audio, ...), and the Android Java bridge.
// No rendering, no sound, no physics simulation: components keep the values the scripts set.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		private static float s_timeScale = 1f;
		public static float timeScale { get { return s_timeScale; } set { s_timeScale = value; } }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static int frameCount { get; private set; }

		internal static void Advance(float p_frame)
		{
			frameCount++;
			deltaTime = p_frame * s_timeScale;
			time += deltaTime;
			timeSinceLevelLoad += deltaTime;
			Input.BeginFrame();
		}
		internal static void Reset() { s_timeScale = 1f; fixedDeltaTime = 0.02f; deltaTime = 0; time = 0; timeSinceLevelLoad = 0; frameCount = 0; }
	}

	public static class Screen
	{
		public static int width { get; set; } = 320;
		public static int height { get; set; } = 480;
		/// <summary>
		/// Fixed at 160 here; Unity reports the device's value.
		/// </summary>
		public static float dpi { get { return 160f; } }
	}

	public enum RuntimePlatform { WindowsEditor, Android }
	public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane }

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get; internal set; }
		/// <summary>
		/// Always Android and never the editor, whatever machine runs the host, unlike Unity, which
		/// reports the real platform.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isEditor { get { return false; } }
		/// <summary>Set by Quit; the host ends when it sees it.</summary>
		public static bool quitRequested;

		public static void LoadLevel(string p_name) { Engine.RequestLoad(p_name); }
		public static AsyncOperation LoadLevelAsync(string p_name) { return Engine.RequestLoad(p_name); }
		/// <summary>
		/// Only writes the address to the host output; no browser opens as in Unity.
		/// </summary>
		public static void OpenURL(string p_url) { Engine.Output("[url] " + p_url); }
		public static void Quit() { quitRequested = true; PlayerPrefs.Save(); Engine.Output("[quit]"); }
	}

	public static class Debug
	{
		public static void Log(object p_message) { Engine.Output("[log] " + p_message); }
		public static void LogWarning(object p_message) { Engine.Output("[warning] " + p_message); }
	}

	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, object> s_values = new Dictionary<string, object>();
		private static string s_file;

		/// <summary>Host: keep the prefs in this file (read now, written on every change and on Save).</summary>
		public static void UseFile(string p_file)
		{
			s_file = p_file;
			s_values.Clear();
			if (p_file == null || !File.Exists(p_file)) return;
			foreach (string line in File.ReadAllLines(p_file))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3) continue;
				string value = Uri.UnescapeDataString(parts[2]);
				if (parts[0] == "i") s_values[parts[1]] = int.Parse(value, CultureInfo.InvariantCulture);
				else if (parts[0] == "f") s_values[parts[1]] = float.Parse(value, CultureInfo.InvariantCulture);
				else s_values[parts[1]] = value;
			}
		}

		public static int GetInt(string p_key) { return GetInt(p_key, 0); }
		public static int GetInt(string p_key, int p_default) { object v; return s_values.TryGetValue(p_key, out v) && v is int ? (int)v : p_default; }
		public static float GetFloat(string p_key) { return GetFloat(p_key, 0f); }
		public static float GetFloat(string p_key, float p_default) { object v; return s_values.TryGetValue(p_key, out v) && v is float ? (float)v : p_default; }
		public static string GetString(string p_key) { return GetString(p_key, ""); }
		public static string GetString(string p_key, string p_default) { object v; return s_values.TryGetValue(p_key, out v) && v is string ? (string)v : p_default; }
		/// <summary>
		/// When a file is set, each setter rewrites the whole file at once, whereas Unity keeps
		/// changes in memory until Save or a normal quit.
		/// </summary>
		public static void SetInt(string p_key, int p_value) { s_values[p_key] = p_value; Save(); }
		public static void SetFloat(string p_key, float p_value) { s_values[p_key] = p_value; Save(); }
		public static void SetString(string p_key, string p_value) { s_values[p_key] = p_value; Save(); }
		public static void DeleteKey(string p_key) { s_values.Remove(p_key); Save(); }
		public static void Save()
		{
			if (s_file == null) return;
			File.WriteAllLines(s_file, s_values.Select(kv => (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + kv.Key + "\t"
				+ Uri.EscapeDataString(Convert.ToString(kv.Value, CultureInfo.InvariantCulture))));
		}
	}

	public static class Resources
	{
		private static readonly string[] s_dataExtensions = { ".txt", ".bytes", ".csv", ".xml", ".json" };

		public static Object Load(string p_path) { return Load(p_path, null); }
		public static Object Load(string p_path, Type p_type) { return (Object)Engine.LoadAsset(p_path, p_type); }

		// A data file under the resources folder is a TextAsset; any other missing asset is a blank placeholder of the
		// asked type, or of the type its folder holds (prefabs, audio, materials, fonts; textures otherwise).
		internal static Object Placeholder(string p_path, Type p_type)
		{
			string name = p_path.Substring(p_path.LastIndexOf('/') + 1);
			foreach (string ext in s_dataExtensions)
			{
				string file = Path.Combine(Engine.ResourceFolder, p_path + ext);
				if (File.Exists(file) && (p_type == null || p_type == typeof(TextAsset) || p_type == typeof(Object)))
					return new TextAsset { name = name, bytes = File.ReadAllBytes(file) };
			}
			// A missing TextAsset gives null here, as Unity does for any missing asset. Every
			// other type below gets a blank object that Unity would not give.
			if (p_type == typeof(TextAsset)) return null;
			string lower = p_path.ToLowerInvariant();
			Type type = p_type != null && p_type != typeof(Object) ? p_type
				: lower.Contains("prefab") ? typeof(GameObject)
				: lower.Contains("audio") || lower.Contains("sound") ? typeof(AudioClip)
				: lower.Contains("material") ? typeof(Material)
				: lower.Contains("font") ? typeof(Font)
				: typeof(Texture2D);
			if (type == typeof(GameObject))
			{
				Engine.s_buildingAsset = true;
				try { return new GameObject(name) { m_prefabBuilder = () => new GameObject(name) }; }
				finally { Engine.s_buildingAsset = false; }
			}
			Object placeholder = (Object)Activator.CreateInstance(type);
			placeholder.name = name;
			return placeholder;
		}
	}

	public enum KeyCode { None, Escape, Return, Space, Backspace, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		private static readonly HashSet<string> s_nextKeys = new HashSet<string>(), s_keys = new HashSet<string>();
		private static Vector2? s_nextClick, s_pressed;
		internal static Vector2? s_click;

		public static Vector3 mousePosition { get; internal set; }
		public static int touchCount { get { return 0; } }
		/// <summary>
		/// Any index returns the mouse position here, even though touchCount is always 0; Unity
		/// throws for an index past the touches.
		/// </summary>
		public static Touch GetTouch(int p_index) { return new Touch { position = mousePosition }; }
		public static bool GetKeyDown(KeyCode p_key) { return s_keys.Contains(p_key.ToString().ToLowerInvariant()); }
		public static bool GetKeyUp(string p_key) { return s_keys.Contains(p_key.ToLowerInvariant()); }
		/// <summary>
		/// Names other than Fire1 give false here; Unity throws for a button that is not set up in
		/// its input settings.
		/// </summary>
		public static bool GetButtonDown(string p_button) { return p_button == "Fire1" && s_pressed.HasValue; }

		/// <summary>Host: a tap at a screen point (top-left origin): pressed in the next frame (GetButtonDown), released in
		/// the frame after, where the GUI's controls answer it (as a GUI.Button answers the mouse-up).</summary>
		public static void Click(float p_x, float p_y)
		{
			s_nextClick = new Vector2(p_x, p_y);
			mousePosition = new Vector3(p_x, Screen.height - p_y, 0);
		}
		/// <summary>Host: a key down (and up) in the next frame.</summary>
		public static void Key(string p_name) { s_nextKeys.Add(p_name.ToLowerInvariant()); }

		internal static void BeginFrame()
		{
			s_keys.Clear();
			s_keys.UnionWith(s_nextKeys);
			s_nextKeys.Clear();
			s_click = s_pressed;
			s_pressed = s_nextClick;
			s_nextClick = null;
		}
		internal static void EndFrame() { s_keys.Clear(); s_click = null; }
		internal static void Reset() { s_nextKeys.Clear(); s_keys.Clear(); s_click = s_pressed = s_nextClick = null; mousePosition = Vector3.zero; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 p_origin, Vector3 p_direction) { origin = p_origin; direction = p_direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		public static void IgnoreLayerCollision(int p_layer1, int p_layer2) { }
		// No physics simulation: no ray hits a collider; the host reports touches with OnMouseDown/OnMouseUp instead.
		public static bool Raycast(Ray p_ray, out RaycastHit p_hit, float p_distance) { p_hit = new RaycastHit(); return false; }
	}

	public static class SystemInfo
	{
		public static bool supportsImageEffects { get { return true; } }
	}

	public class Camera : Behaviour
	{
		public float depth { get; set; }
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.s_objects.ToArray())
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.camera != null) return go.camera;
				return null;
			}
		}
		public static Camera mainCamera { get { return main; } }
		/// <summary>
		/// Ignores the point and always aims along +z from the camera's position, unlike Unity,
		/// which casts the ray through the given screen point.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 p_point) { return new Ray(transform.position, new Vector3(0, 0, 1)); }
	}

	public class Shader : Object
	{
		/// <summary>
		/// Always returns a new shader with that name, while Unity returns null for a shader it
		/// cannot find.
		/// </summary>
		public static Shader Find(string p_name) { return new Shader { name = p_name }; }
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }
	public class Font : Object { }
	public class TextAsset : Object
	{
		public byte[] bytes { get; internal set; }
		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
	}

	public class Material : Object
	{
		private readonly Dictionary<string, Texture> m_textures = new Dictionary<string, Texture>();
		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Shader shader { get; set; }
		public void SetTexture(string p_name, Texture p_texture) { m_textures[p_name] = p_texture; }
		public Texture GetTexture(string p_name) { Texture t; return m_textures.TryGetValue(p_name, out t) ? t : null; }
		public void SetTextureOffset(string p_name, Vector2 p_offset) { }
		public void SetTextureScale(string p_name, Vector2 p_scale) { }
	}

	public class Renderer : Component
	{
		private Material m_material;
		public Material material { get { return m_material ?? (m_material = new Material()); } set { m_material = value; } }
		public bool enabled { get; set; } = true;
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public bool isKinematic { get; set; }
	}

	public class Light : Behaviour
	{
		public float intensity { get; set; } = 1f;
	}

	public class AnimationState
	{
		public float speed { get; set; } = 1f;
	}

	public class Animation : Behaviour, IEnumerable
	{
		private readonly AnimationState m_state = new AnimationState();
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Playing lasts until Stop is called, unlike Unity, where it ends with a clip that does
		/// not loop; Play returns true even with no clip.
		/// </summary>
		public bool Play() { isPlaying = true; return true; }
		public void Stop() { isPlaying = false; }
		public IEnumerator GetEnumerator() { yield return m_state; }
	}

	public class ParticleEmitter : Component
	{
		public bool emit { get; set; }
	}

	public class TextMesh : Component
	{
		public string text { get; set; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public bool loop { get; set; }
		public bool playOnAwake { get; set; }
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Counts as playing only while a clip is set, and stays playing until Stop or Pause
		/// instead of ending with the clip as in Unity; PlayOneShot does nothing.
		/// </summary>
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public void PlayOneShot(AudioClip p_clip) { }
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_seconds;
		public WaitForSeconds(float p_seconds) { m_seconds = p_seconds; }
	}
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}

	public sealed class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> m_fields = new List<KeyValuePair<string, string>>();
		public void AddField(string p_name, string p_value) { m_fields.Add(new KeyValuePair<string, string>(p_name, p_value)); }
	}

	/// <summary>HTTP for the scripts: GET, or POST with a form's fields. The request completes before the constructor returns.</summary>
	public sealed class WWW : IDisposable
	{
		private static readonly System.Net.Http.HttpClient s_client = new System.Net.Http.HttpClient { Timeout = TimeSpan.FromSeconds(5) };
		public string url { get; private set; }
		public string text { get; private set; }
		public string error { get; private set; }
		public bool isDone { get; private set; }

		public WWW(string p_url) : this(p_url, null) { }
		public WWW(string p_url, WWWForm p_form)
		{
			url = p_url;
			text = string.Empty;
			try
			{
				System.Net.Http.HttpResponseMessage response = p_form == null
					? s_client.GetAsync(p_url).GetAwaiter().GetResult()
					: s_client.PostAsync(p_url, new System.Net.Http.FormUrlEncodedContent(p_form.m_fields)).GetAwaiter().GetResult();
				text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
			isDone = true;
		}
		public void Dispose() { }
	}

	/// <summary>The Java bridge, answering java.util.Locale from this machine's culture.</summary>
	public class AndroidJavaObject : IDisposable
	{
		public T Call<T>(string p_method)
		{
			CultureInfo culture = CultureInfo.CurrentCulture;
			object result = p_method == "getLanguage" ? culture.TwoLetterISOLanguageName
				: p_method == "getCountry" ? (culture.Name.Contains("-") ? culture.Name.Substring(culture.Name.IndexOf('-') + 1) : string.Empty) : null;
			// Method names other than getLanguage and getCountry give null, and a value-type T
			// then throws; nothing is passed to Java as Unity would pass it.
			return (T)result;
		}
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		private readonly string m_className;
		public AndroidJavaClass(string p_className) { m_className = p_className; }
		public T CallStatic<T>(string p_method)
		{
			if (m_className == "java.util.Locale" && p_method == "getDefault" && typeof(T) == typeof(AndroidJavaObject))
				return (T)(object)new AndroidJavaObject();
			throw new InvalidOperationException("No Java method " + m_className + "." + p_method);
		}
	}
}
