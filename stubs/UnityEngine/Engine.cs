// Stand-in for the Unity 4 player loop, driven by a host program: the build's scenes, the frame
// (physics, Start, Update, delayed calls, coroutines, animation, LateUpdate, visibility, end of
// frame, destruction, scene loads), the lifecycle messages and SendMessage by method name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> sObjects = new List<GameObject>();
		static readonly List<Coroutine> sCoroutines = new List<Coroutine>();
		static readonly List<Invocation> sInvokes = new List<Invocation>();
		static readonly List<KeyValuePair<Object, float>> sDestroyQueue = new List<KeyValuePair<Object, float>>();
		static readonly List<KeyValuePair<string, Action>> sScenes = new List<KeyValuePair<string, Action>>();
		static readonly HashSet<Component> sAwoken = new HashSet<Component>(), sEnabled = new HashSet<Component>(), sStarted = new HashSet<Component>();
		static List<GameObject> sPending;
		static int sOrder, sPendingLevel = -1;
		static float sFixedTime;

		/// <summary>Where the device lines go (log, sound, music, url, external, eval, quit, vibrate).</summary>
		public static TextWriter Output = Console.Out;
		/// <summary>Set by Application.Quit; the host stops on it.</summary>
		public static bool QuitRequested;
		public static int LoadedLevel = -1;
		public static string LoadedLevelName = "";

		class Invocation
		{
			public MonoBehaviour Owner;
			public string Method;
			public float At, Rate;
		}

		public static void Print(string line) { Output.WriteLine(line); Output.Flush(); }

		#region Host
		/// <summary>Forgets every object, scene and setting; the host calls it before building the build's scenes.</summary>
		public static void Reset()
		{
			foreach (GameObject go in sObjects)
			{
				go.mDestroyed = true;
				foreach (Component c in go.mComponents) c.mDestroyed = true;
			}
			sObjects.Clear(); sCoroutines.Clear(); sInvokes.Clear(); sDestroyQueue.Clear(); sScenes.Clear();
			sAwoken.Clear(); sEnabled.Clear(); sStarted.Clear();
			sPending = null; sPendingLevel = -1; sFixedTime = 0;
			LoadedLevel = -1; LoadedLevelName = ""; QuitRequested = false;
			// The random generator gets the fixed seed 1 on every reset, so runs repeat, while
			// Unity seeds it differently at each launch.
			Time.Reset(); Input.Reset(); Physics.Reset(); Random.InitState(1); PlayerPrefs.Reload();
		}
		/// <summary>Adds a scene to the build settings; its index is the order of adding.</summary>
		public static void AddScene(string name, Action build) { sScenes.Add(new KeyValuePair<string, Action>(name, build)); }
		public static IList<string> SceneNames { get { return sScenes.Select(s => s.Key).ToList(); } }
		/// <summary>Makes a prefab root: an asset in no scene, sent no messages and found by no Find.</summary>
		public static GameObject NewAsset(string name)
		{
			GameObject go = new GameObject(name, true);
			go.mAsset = true;
			return go;
		}
		/// <summary>Loads a scene at once, as the player does at launch.</summary>
		public static void LoadNow(int index)
		{
			sPendingLevel = index;
			LoadPending();
		}
		public static int SceneIndex(string name) { return sScenes.FindIndex(s => s.Key == name); }
		public static IEnumerable<GameObject> SceneObjects()
		{
			return sObjects.Where(g => !g.mDestroyed && !g.IsAsset).ToList();
		}
		#endregion

		#region Objects and lifecycle
		internal static void Register(GameObject go)
		{
			go.mOrder = ++sOrder;
			sObjects.Add(go);
		}

		internal static void Created(GameObject go)
		{
			if (sPending != null) { sPending.AddRange(Subtree(go.transform).Select(t => t.gameObject)); return; }
			if (go.IsAsset) return;
			foreach (Transform t in Subtree(go.transform).ToList())
				if (t.gameObject.activeInHierarchy) Activate(t.gameObject);
		}

		internal static void ComponentAdded(Component c)
		{
			if (sPending != null || c.gameObject.IsAsset || !c.gameObject.activeInHierarchy) return;
			Wake(c);
		}

		internal static IEnumerable<Transform> Subtree(Transform t)
		{
			yield return t;
			foreach (Transform c in t.mChildren.ToList())
				foreach (Transform d in Subtree(c)) yield return d;
		}

		internal static Dictionary<GameObject, bool> ActiveStates(GameObject go)
		{
			return Subtree(go.transform).ToDictionary(t => t.gameObject, t => t.gameObject.activeInHierarchy);
		}

		internal static void ActivationChanged(Dictionary<GameObject, bool> before)
		{
			if (sPending != null) return;
			foreach (var pair in before)
			{
				GameObject go = pair.Key;
				if (go.mDestroyed || go.IsAsset || go.activeInHierarchy == pair.Value) continue;
				if (go.activeInHierarchy) Activate(go);
				else Deactivate(go);
			}
		}

		static void Activate(GameObject go)
		{
			foreach (Component c in go.mComponents.ToList())
				if (!c.mDestroyed && go.activeInHierarchy) Wake(c);
		}

		static void Wake(Component c)
		{
			if (sAwoken.Add(c)) Call(c, "Awake", null);
			Behaviour b = c as Behaviour;
			if (!c.mDestroyed && c.gameObject.activeInHierarchy && (b == null || b.enabled) && sEnabled.Add(c))
			{
				Call(c, "OnEnable", null);
				if (c is Animation) ((Animation)c).OnEngineEnable();
			}
		}

		static void Deactivate(GameObject go)
		{
			foreach (Component c in go.mComponents.ToList())
				if (sEnabled.Remove(c)) Call(c, "OnDisable", null);
			sCoroutines.RemoveAll(co => co.mOwner != null && co.mOwner.gameObject == go && Finish(co));
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (sPending != null || b.gameObject.IsAsset || !b.gameObject.activeInHierarchy) return;
			if (b.enabled) Wake(b);
			else if (sEnabled.Remove(b)) Call(b, "OnDisable", null);
		}

		internal static void QueueDestroy(Object obj, float t)
		{
			sDestroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.mDestroyed) return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = obj as Component;
				if (c != null) DestroyComponent(c);
				else obj.mDestroyed = true;
				return;
			}
			foreach (Transform t in Subtree(go.transform).Reverse().ToList())
			{
				foreach (Component c in t.gameObject.mComponents.ToList()) DestroyComponent(c);
				t.gameObject.mDestroyed = true;
				sObjects.Remove(t.gameObject);
			}
			if (go.transform.mParent != null) go.transform.mParent.mChildren.Remove(go.transform);
		}

		static void DestroyComponent(Component c)
		{
			if (c.mDestroyed) return;
			if (sEnabled.Remove(c)) Call(c, "OnDisable", null);
			if (sAwoken.Remove(c)) Call(c, "OnDestroy", null);
			sStarted.Remove(c);
			c.mDestroyed = true;
			if (!(c is Transform)) c.gameObject.mComponents.Remove(c);
			sCoroutines.RemoveAll(co => co.mOwner == c && Finish(co));
			sInvokes.RemoveAll(i => i.Owner == c);
		}
		#endregion

		#region Messages
		static readonly Dictionary<string, MethodInfo> sMethods = new Dictionary<string, MethodInfo>();

		static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo m;
			if (sMethods.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1 && !x.IsGenericMethod)
					.OrderBy(x => x.GetParameters().Length).FirstOrDefault();
			sMethods[key] = m;
			return m;
		}

		/// <summary>Calls a message method of any access level; a coroutine method starts as a coroutine.</summary>
		static bool Call(Component c, string name, object value)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null) return false;
			MethodInfo m = FindMethod(c.GetType(), name);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			if (ps.Length == 1 && value != null && !ps[0].ParameterType.IsInstanceOfType(value)) return false;
			object result = Invoke(m, c, ps.Length == 0 ? new object[0] : new[] { value });
			IEnumerator routine = result as IEnumerator;
			if (routine != null) StartCoroutine(mb, routine, name);
			return true;
		}

		static object Invoke(MethodInfo m, object target, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { LogException(e.InnerException); return null; }
		}

		internal static void LogException(Exception e)
		{
			string at = (e.StackTrace ?? "").Split('\n').FirstOrDefault(l => l.Trim().Length > 0) ?? "";
			Print("exception " + e.GetType().Name + ": " + e.Message + " " + at.Trim());
		}

		internal static bool Send(GameObject go, string name, object value)
		{
			if (go.IsAsset) return false;
			bool received = false;
			foreach (Component c in go.mComponents.ToList())
				if (!c.mDestroyed && Call(c, name, value)) received = true;
			return received;
		}

		internal static IEnumerator CallForRoutine(MonoBehaviour mb, string name, object value)
		{
			MethodInfo m = FindMethod(mb.GetType(), name);
			if (m == null) { Debug.LogError("Coroutine '" + name + "' couldn't be started!"); return null; }
			return Invoke(m, mb, m.GetParameters().Length == 0 ? new object[0] : new[] { value }) as IEnumerator;
		}
		#endregion

		#region Coroutines and delayed calls
		const int Frame = 0, Seconds = 1, Fixed = 2, EndOfFrame = 3, Waiting = 4;

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
		{
			if (routine == null) return null;
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { mRoutine = routine, mOwner = owner, mMethod = method };
			sCoroutines.Add(co);
			Step(co);
			return co;
		}

		static bool Finish(Coroutine co)
		{
			co.mDone = true;
			return true;
		}

		static void Step(Coroutine co)
		{
			if (co.mDone) return;
			bool more;
			try { more = co.mRoutine.MoveNext(); }
			catch (Exception e) { LogException(e); more = false; }
			if (co.mDone) return;
			if (!more)
			{
				co.mDone = true;
				sCoroutines.Remove(co);
				foreach (Coroutine w in sCoroutines.Where(w => w.mKind == Waiting && w.mWaitingFor == co).ToList()) Step(w);
				return;
			}
			object y = co.mRoutine.Current;
			co.mFrame = Time.frameCount;
			co.mWaitingFor = null;
			if (y is WaitForSeconds) { co.mKind = Seconds; co.mResumeAt = Time.time + ((WaitForSeconds)y).mSeconds; }
			else if (y is WaitForFixedUpdate) co.mKind = Fixed;
			else if (y is WaitForEndOfFrame) co.mKind = EndOfFrame;
			else if (y is Coroutine && !((Coroutine)y).mDone) { co.mKind = Waiting; co.mWaitingFor = (Coroutine)y; }
			else co.mKind = Frame;
		}

		static void Resume(Func<Coroutine, bool> due)
		{
			foreach (Coroutine co in sCoroutines.Where(due).ToList()) Step(co);
		}

		internal static void StopCoroutines(MonoBehaviour owner, string method)
		{
			sCoroutines.RemoveAll(co => co.mOwner == owner && (method == null || co.mMethod == method) && Finish(co));
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
		{
			sInvokes.Add(new Invocation { Owner = owner, Method = method, At = Time.time + time, Rate = rate });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			sInvokes.RemoveAll(i => i.Owner == owner && (method == null || i.Method == method));
		}

		internal static bool IsInvoking(MonoBehaviour owner, string method)
		{
			return sInvokes.Any(i => i.Owner == owner && i.Method == method);
		}

		static void RunInvokes()
		{
			foreach (Invocation i in sInvokes.Where(i => i.At <= Time.time).ToList())
			{
				if (!sInvokes.Contains(i)) continue;
				if (i.Rate > 0) i.At += i.Rate; else sInvokes.Remove(i);
				MethodInfo m = FindMethod(i.Owner.GetType(), i.Method);
				if (m == null) Debug.LogError("Trying to Invoke method: " + i.Owner.GetType().Name + "." + i.Method + " couldn't be called.");
				else Invoke(m, i.Owner, m.GetParameters().Length == 0 ? new object[0] : new object[] { null });
			}
		}
		#endregion

		#region Frame
		static List<T> Live<T>() where T : Component
		{
			var list = new List<T>();
			foreach (GameObject go in sObjects.ToList())
				if (!go.mDestroyed && go.activeInHierarchy && !go.IsAsset)
					foreach (Component c in go.mComponents)
						if (c is T && !c.mDestroyed) list.Add((T)c);
			return list;
		}

		static bool Running(Component c)
		{
			Behaviour b = c as Behaviour;
			return !c.mDestroyed && c.gameObject.activeInHierarchy && (b == null || b.enabled);
		}

		/// <summary>Runs one frame of the given real length.</summary>
		public static void Step(float seconds)
		{
			Time.BeginFrame(seconds);
			sFixedTime += Time.deltaTime;
			// At most one fixed step runs per frame, and the remainder keeps only the leftover
			// fraction, so a long frame drops steps that Unity would run one after another. For
			// example, with fixedDeltaTime 0.02 and a 0.05 s frame, one step runs and 0.01 is
			// kept, where Unity would run two. No FixedUpdate message is sent here either: only
			// WaitForFixedUpdate coroutines resume and physics moves on.
			if (sFixedTime >= Time.fixedDeltaTime)
			{
				sFixedTime %= Time.fixedDeltaTime;
				Resume(co => co.mKind == Fixed);
				Physics.Simulate(Live<Collider>());
			}
			foreach (MonoBehaviour mb in Live<MonoBehaviour>())
				if (Running(mb) && sAwoken.Contains(mb) && sStarted.Add(mb)) Call(mb, "Start", null);
			foreach (MonoBehaviour mb in Live<MonoBehaviour>())
				if (Running(mb) && sStarted.Contains(mb)) Call(mb, "Update", null);
			RunInvokes();
			Resume(co => co.mFrame < Time.frameCount && (co.mKind == Frame || co.mKind == Seconds && co.mResumeAt <= Time.time));
			foreach (Animation a in Live<Animation>())
				if (Running(a)) a.Advance(Time.deltaTime);
			foreach (MonoBehaviour mb in Live<MonoBehaviour>())
				if (Running(mb) && sStarted.Contains(mb)) Call(mb, "LateUpdate", null);
			Renderer.UpdateVisibility(sObjects.Where(g => !g.mDestroyed && !g.IsAsset).SelectMany(g => g.mComponents.OfType<Renderer>()).ToList());
			Resume(co => co.mKind == EndOfFrame);
			foreach (var d in sDestroyQueue.Where(d => d.Value <= Time.time).ToList())
			{
				sDestroyQueue.Remove(d);
				DestroyNow(d.Key);
			}
			Input.EndFrame();
			LoadPending();
		}

		internal static void RequestLoad(int index)
		{
			if (index < 0 || index >= sScenes.Count)
			{
				Debug.LogError("Level " + index + " couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			sPendingLevel = index;
		}

		static void LoadPending()
		{
			if (sPendingLevel < 0) return;
			int index = sPendingLevel;
			sPendingLevel = -1;
			foreach (GameObject go in SceneObjects().Where(g => g.transform.parent == null && !g.mKeepOnLoad).ToList())
				DestroyNow(go);
			sDestroyQueue.Clear();
			sObjects.RemoveAll(g => g.IsAsset);
			LoadedLevel = index;
			LoadedLevelName = sScenes[index].Key;
			Print("scene " + LoadedLevelName + " " + index);
			var pending = sPending = new List<GameObject>();
			try { sScenes[index].Value(); }
			finally { sPending = null; }
			foreach (GameObject go in pending.ToList())
				if (!go.mDestroyed && !go.IsAsset && go.activeInHierarchy) Activate(go);
		}
		#endregion
	}
}
