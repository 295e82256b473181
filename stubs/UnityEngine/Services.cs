// Stand-ins for Unity 4's static services: Time, Input, Application, PlayerPrefs (kept in a file),
// Debug, Screen, Handheld, Shader, Gizmos and the script attributes. Device outputs are printed as
// one line each through Engine.Output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0, m_Type1;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
	}

	public static class Time
	{
		static float sTimeScale = 1f;
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		/// <summary>
		/// This advances only by the seconds passed to BeginFrame, unlike Unity, which reads the
		/// real clock.
		/// </summary>
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale
		{
			get { return sTimeScale; }
			set
			{
				if (value < 0 || value > 100) Debug.LogError("Time.timeScale is out of range. Needs to be between 0 and 100.");
				else sTimeScale = value;
			}
		}
		internal static void Reset() { sTimeScale = 1f; deltaTime = 0; time = 0; realtimeSinceStartup = 0; frameCount = 0; }
		internal static void BeginFrame(float seconds)
		{
			frameCount++;
			realtimeSinceStartup += seconds;
			deltaTime = seconds * sTimeScale;
			time += deltaTime;
		}
	}

	public enum KeyCode { None, Escape, Space, Return, Backspace, Menu, LeftArrow, RightArrow, UpArrow, DownArrow }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	/// <summary>Input as the host sets it for each frame: keys and touches last one frame, axes hold.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> sKeysDown = new HashSet<KeyCode>();
		static readonly Dictionary<string, float> sAxes = new Dictionary<string, float>();
		static readonly bool[] sMouse = new bool[3], sMouseDown = new bool[3], sMouseUp = new bool[3];
		static readonly List<Touch> sTouches = new List<Touch>();
		public static Vector3 acceleration { get; set; }

		internal static void Reset()
		{
			sKeysDown.Clear(); sAxes.Clear(); sTouches.Clear();
			for (int i = 0; i < 3; i++) sMouse[i] = sMouseDown[i] = sMouseUp[i] = false;
			acceleration = Vector3.zero;
		}
		internal static void EndFrame()
		{
			sKeysDown.Clear(); sTouches.Clear();
			for (int i = 0; i < 3; i++) sMouseDown[i] = sMouseUp[i] = false;
		}
		public static void PressKey(KeyCode key) { sKeysDown.Add(key); }
		public static void SetAxis(string name, float value) { sAxes[name] = value; }
		public static void SetMouseButton(int button, bool down)
		{
			if (down && !sMouse[button]) sMouseDown[button] = true;
			if (!down && sMouse[button]) sMouseUp[button] = true;
			sMouse[button] = down;
		}
		public static void AddTouch(Touch touch) { sTouches.Add(touch); }

		public static bool GetKeyDown(KeyCode key) { return sKeysDown.Contains(key); }
		public static float GetAxis(string name)
		{
			float v;
			if (!sAxes.TryGetValue(name, out v) && !new[] { "Horizontal", "Vertical", "Mouse X", "Mouse Y" }.Contains(name))
				throw new ArgumentException("Input Axis " + name + " is not setup.");
			return v;
		}
		public static float GetAxisRaw(string name) { return GetAxis(name); }
		public static bool GetMouseButtonDown(int button) { return sMouseDown[button]; }
		public static bool GetMouseButtonUp(int button) { return sMouseUp[button]; }
		public static int touchCount { get { return sTouches.Count; } }
		public static Touch GetTouch(int index) { return sTouches[index]; }
	}

	public static class Application
	{
		/// <summary>
		/// Stored only and paces nothing here, unlike Unity.
		/// </summary>
		public static int targetFrameRate { get; set; }
		public static int loadedLevel { get { return Engine.LoadedLevel; } }
		public static string loadedLevelName { get { return Engine.LoadedLevelName; } }
		public static void LoadLevel(int index) { Engine.RequestLoad(index); }
		public static void LoadLevel(string name)
		{
			int index = Engine.SceneIndex(name);
			if (index < 0) Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
			else Engine.RequestLoad(index);
		}
		public static void OpenURL(string url) { Engine.Print("url " + url); }
		public static void Quit() { Engine.Print("quit"); Engine.QuitRequested = true; }
		public static void ExternalCall(string functionName, params object[] args)
		{
			Engine.Print(("external " + functionName + " " + string.Join(" ", args.Select(a => Convert.ToString(a, System.Globalization.CultureInfo.InvariantCulture)))).TrimEnd());
		}
		public static void ExternalEval(string script) { Engine.Print("eval " + script); }
		/// <summary>Nothing here can check the build's integrity.</summary>
		public static bool genuineCheckAvailable { get { return false; } }
		/// <summary>
		/// This is always false here, where Unity reports true for an unaltered build.
		/// </summary>
		public static bool genuine { get { return false; } }
	}

	/// <summary>Kept in an XML file (PLAYERPREFS_FILE, else playerprefs.xml in the current folder), written on each change.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> sStrings;
		static string Path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.xml"; } }

		internal static void Reload() { sStrings = null; }
		static Dictionary<string, string> Strings
		{
			get
			{
				if (sStrings == null)
				{
					sStrings = new Dictionary<string, string>();
					if (File.Exists(Path))
						foreach (XElement e in XDocument.Load(Path).Root.Elements("string"))
							sStrings[(string)e.Attribute("key")] = e.Value;
				}
				return sStrings;
			}
		}
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue)
		{
			string v;
			return Strings.TryGetValue(key, out v) ? v : defaultValue;
		}
		public static void SetString(string key, string value)
		{
			Strings[key] = value;
			new XDocument(new XElement("prefs", Strings.Select(p => new XElement("string", new XAttribute("key", p.Key), p.Value)))).Save(Path);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print("log " + message); }
		public static void LogWarning(object message) { Engine.Print("warning " + message); }
		public static void LogError(object message) { Engine.Print("error " + message); }
	}

	public static class SleepTimeout { public const int NeverSleep = -1; }

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 960 by 640 here, unlike Unity, which reports the real display.
		/// Camera projections in this stub depend on it.
		/// </summary>
		public static int width { get { return 960; } }
		public static int height { get { return 640; } }
		/// <summary>
		/// Stored only; nothing sleeps or stays awake here.
		/// </summary>
		public static int sleepTimeout { get; set; }
	}

	public static class Handheld
	{
		public static void Vibrate() { Engine.Print("vibrate"); }
	}

	public static class Shader
	{
		/// <summary>
		/// This does nothing here.
		/// </summary>
		public static void WarmupAllShaders() { }
	}

	/// <summary>Editor drawing: nothing is drawn here.</summary>
	public static class Gizmos
	{
		public static Color color { get; set; }
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawSphere(Vector3 center, float radius) { }
		public static void DrawWireSphere(Vector3 center, float radius) { }
		public static void DrawWireCube(Vector3 center, Vector3 size) { }
		public static void DrawIcon(Vector3 center, string name) { }
		public static void DrawIcon(Vector3 center, string name, bool allowScaling) { }
	}
}

namespace UnityEditor
{
	/// <summary>The editor's namespace; the scripts that import it call nothing of it.</summary>
	internal static class EditorNamespace { }
}
