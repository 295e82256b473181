using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The host's typed input in place of the touch screen, and its views of the running scene.
/// </summary>
public class Commands
{
	public const float Step = 1f / 60f;
	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
	readonly Dictionary<int, Vector2> mFingers = new Dictionary<int, Vector2>();

	public void Run(TextReader input)
	{
		string line;
		while (!Engine.QuitRequested && (line = input.ReadLine()) != null)
			if (!Execute(line)) break;
	}

	static void Print(string s) { Engine.Print(s); }
	static float F(string s) { return float.Parse(s, Inv); }

	/// <summary>Runs one command line; false when the host should stop.</summary>
	public bool Execute(string line)
	{
		line = line.Trim();
		if (line.Length == 0 || line.StartsWith("#")) return true;
		string[] a = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (a[0])
			{
				case "wait": Wait(F(a[1])); break;
				case "click": Click(string.Join(" ", a.Skip(1))); Frame(); break;
				case "drag": Drag(a[1], a[2]); Frame(); break;
				case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), a[1], true)); Frame(); break;
				case "axis": Input.SetAxis(string.Join(" ", a.Skip(1).Take(a.Length - 2)), F(a[a.Length - 1])); break;
				case "mouse": Input.SetMouseButton(int.Parse(a[1]), a[2] == "down"); Frame(); break;
				case "touch": Touch(int.Parse(a[1]), a[2], F(a[3]), F(a[4])); Frame(); break;
				case "tilt": Input.acceleration = new Vector3(F(a[1]), F(a[2]), F(a[3])); break;
				case "stick":
					foreach (Joystick j in UnityEngine.Object.FindObjectsOfType(typeof(Joystick))) j.position = new Vector2(F(a[1]), F(a[2]));
					break;
				case "send": Send(a); Frame(); break;
				case "show": Show(); break;
				case "inspect": Inspect(string.Join(" ", a.Skip(1))); break;
				case "save": Print("save " + PlayerPrefs.GetString("xml")); break;
				case "quit": return false;
				default: Print("unknown command " + a[0]); break;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
		{
			Print("bad command: " + line);
		}
		return !Engine.QuitRequested;
	}

	public static void Frame() { Engine.Step(Step); }

	public static void Wait(float seconds)
	{
		for (int i = 0, n = Mathf.RoundToInt(seconds / Step); i < n && !Engine.QuitRequested; i++) Frame();
	}

	static IEnumerable<GameObject> Named(string name)
	{
		return Engine.SceneObjects().Where(g => g.name == name && g.activeInHierarchy);
	}

	static bool Tappable(GameObject go)
	{
		Collider c = go.GetComponent<Collider>();
		return c != null && c.enabled;
	}

	/// <summary>The active object of that name that takes taps, or null after saying why not.</summary>
	static GameObject Target(string name)
	{
		var found = Named(name).ToList();
		GameObject go = found.FirstOrDefault(Tappable);
		GUIFade fade = UnityEngine.Object.FindObjectOfType(typeof(GUIFade)) as GUIFade;
		if (go != null && fade != null && fade.gameObject != go && Tappable(fade.gameObject))
		{
			// The fade's full-screen collider takes every tap while it is on.
			Print("refused " + name + ": blocked by the fade");
			return null;
		}
		if (go != null) return go;
		if (found.Count == 0)
			Print("refused " + name + ": " + (Engine.SceneObjects().Any(g => g.name == name) ? "inactive" : "no such object"));
		else
			Print("refused " + name + ": " + (found[0].GetComponent<Collider>() == null ? "no collider" : "collider off"));
		return null;
	}

	static void Tap(GameObject go, GameObject over, string message, object value)
	{
		UICamera.currentTouch = new UICamera.MouseOrTouch { current = over, pressed = go };
		go.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
	}

	static void Click(string name)
	{
		GameObject go = Target(name);
		if (go == null) return;
		Tap(go, go, "OnPress", true);
		Tap(go, go, "OnPress", false);
		if (go.activeInHierarchy) Tap(go, go, "OnClick", null);
		UICamera.currentTouch = null;
	}

	static void Drag(string name, string targetName)
	{
		GameObject go = Target(name);
		if (go == null) return;
		GameObject target = Named(targetName).FirstOrDefault(Tappable);
		if (target == null) Print("no target " + targetName + ": dropped on nothing");
		Tap(go, go, "OnPress", true);
		Frame();
		Tap(go, target, "OnPress", false);
		UICamera.currentTouch = null;
	}

	void Touch(int finger, string phase, float x, float y)
	{
		Vector2 p = new Vector2(x, y), last;
		TouchPhase ph = (TouchPhase)Enum.Parse(typeof(TouchPhase), phase, true);
		Vector2 delta = mFingers.TryGetValue(finger, out last) && ph != TouchPhase.Began ? p - last : Vector2.zero;
		mFingers[finger] = p;
		Input.AddTouch(new UnityEngine.Touch { fingerId = finger, position = p, deltaPosition = delta, phase = ph });
	}

	/// <summary>SendMessage as a web page calls into the player: a number is sent as a number, anything else as a string.</summary>
	static void Send(string[] a)
	{
		GameObject go = Named(a[1]).FirstOrDefault();
		if (go == null) { Print("no active object " + a[1]); return; }
		string arg = a.Length > 3 ? string.Join(" ", a.Skip(3)) : null;
		float number;
		if (arg == null) go.SendMessage(a[2]);
		else if (!arg.StartsWith("\"") && float.TryParse(arg, NumberStyles.Float, Inv, out number)) go.SendMessage(a[2], number);
		else go.SendMessage(a[2], arg.Trim('"'));
	}

	public static void Show()
	{
		Print("scene " + Application.loadedLevelName);
		GUICS gui = UnityEngine.Object.FindObjectOfType<GUICS>();
		if (gui != null) Print("state " + (gui.mCurrentActiveScreen != null ? gui.mCurrentActiveScreen.GUIState.ToString() : "none"));
		foreach (UIWidget w in UnityEngine.Object.FindObjectsOfType(typeof(UIWidget)).Cast<UIWidget>().Where(w => w.enabled))
		{
			string alpha = w.alpha < 1f ? " alpha " + w.alpha.ToString("0.##", Inv) : "";
			if (w is UILabel) Print("label " + w.name + " \"" + ((UILabel)w).text.Replace("\n", "\\n") + "\"" + alpha);
			else if (w is UISprite) Print("sprite " + w.name + " " + ((UISprite)w).spriteName + alpha);
		}
	}

	static void Inspect(string name)
	{
		GameObject go = Engine.SceneObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy)
			?? Engine.SceneObjects().FirstOrDefault(g => g.name == name);
		if (go == null) { Print("no object " + name); return; }
		Print("object " + go.name + (go.activeInHierarchy ? " active" : " inactive") + " position " + Vec(go.transform.position) + " rotation " + Vec(go.transform.eulerAngles));
		if (go.transform.childCount > 0)
			Print("  children " + string.Join(", ", go.transform.Cast<Transform>().Select(t => t.name + (t.gameObject.activeSelf ? "" : " (inactive)"))));
		foreach (Component c in go.GetComponents<Component>())
		{
			if (c is Transform) continue;
			var parts = new List<string>();
			for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
					if (Simple(f.FieldType)) parts.Add(f.Name + "=" + Value(f.GetValue(c)));
					else if (f.GetValue(c) is System.Collections.IDictionary)
						parts.Add(f.Name + "={" + string.Join(", ", Entries((System.Collections.IDictionary)f.GetValue(c))) + "}");
				foreach (PropertyInfo p in t.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
					if (Simple(p.PropertyType) && p.GetIndexParameters().Length == 0 && p.GetGetMethod() != null)
					{
						object v;
						try { v = p.GetValue(c); } catch (TargetInvocationException) { continue; }
						parts.Add(p.Name + "=" + Value(v));
					}
			}
			Print("  " + c.GetType().Name + " " + string.Join(" ", parts));
		}
	}

	static IEnumerable<string> Entries(System.Collections.IDictionary d)
	{
		foreach (System.Collections.DictionaryEntry e in d) yield return e.Key + ":" + Value(e.Value);
	}

	static bool Simple(Type t)
	{
		return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(Vector3) || t == typeof(Vector2);
	}

	static string Value(object v)
	{
		if (v is float) return ((float)v).ToString("0.###", Inv);
		if (v is Vector3) return Vec((Vector3)v);
		if (v is string) return "\"" + v + "\"";
		return Convert.ToString(v, Inv);
	}

	static string Vec(Vector3 v)
	{
		return "(" + v.x.ToString("0.##", Inv) + ", " + v.y.ToString("0.##", Inv) + ", " + v.z.ToString("0.##", Inv) + ")";
	}
}
