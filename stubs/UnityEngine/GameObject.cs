// Stand-in for Unity 4's GameObject, Component and Behaviour: components, activation, tags,
// layers, messages and the GetComponent family.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> mComponents = new List<Component>();
		internal bool mActiveSelf = true;
		internal bool mKeepOnLoad;
		internal bool mAsset;
		internal int mOrder;
		Transform mTransform;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false)
		{
			Engine.Created(this);
		}
		/// <summary>Makes the object without announcing it; Instantiate and the asset maker announce it themselves.</summary>
		internal GameObject(string name, bool quiet)
		{
			this.name = name;
			mTransform = new Transform();
			mTransform.mGameObject = this;
			mComponents.Add(mTransform);
			Engine.Register(this);
		}

		public Transform transform { get { return mTransform; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any string is taken as a tag here; Unity refuses a tag that is not defined in its tag
		/// manager and reports an error instead of setting it.
		/// </summary>
		public string tag = "Untagged";
		/// <summary>
		/// Any int is kept as the layer here; Unity accepts only 0 to 31 and logs an error for
		/// other values.
		/// </summary>
		public int layer;
		public bool activeSelf { get { return mActiveSelf; } }
		public bool activeInHierarchy
		{
			get
			{
				if (mDestroyed || !mActiveSelf) return false;
				Transform p = mTransform.mParent;
				return p == null || p.gameObject.activeInHierarchy;
			}
		}
		/// <summary>True for prefabs and their parts: assets in no scene.</summary>
		internal bool IsAsset { get { return mTransform.root.gameObject.mAsset; } }

		/// <summary>
		/// A tag that is not defined simply compares unequal here; Unity reports an error for it.
		/// </summary>
		public bool CompareTag(string t) { return tag == t; }

		public void SetActive(bool value)
		{
			if (mDestroyed || mActiveSelf == value) return;
			var before = Engine.ActiveStates(this);
			mActiveSelf = value;
			Engine.ActivationChanged(before);
		}

		#region Components
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		/// <summary>
		/// Nothing here stops a duplicate, so asking for a Transform adds a second one; Unity
		/// refuses a second Transform, logs an error and returns null.
		/// </summary>
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type need in new[] { r.m_Type0, r.m_Type1 })
					if (need != null && GetComponent(need) == null) AddComponent(need);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.mGameObject = this;
			mComponents.Add(c);
			Engine.ComponentAdded(c);
			return c;
		}

		public Component GetComponent(Type type)
		{
			return mComponents.FirstOrDefault(c => !c.mDestroyed && type.IsInstanceOfType(c));
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component[] GetComponents(Type type)
		{
			return mComponents.Where(c => !c.mDestroyed && type.IsInstanceOfType(c)).ToArray();
		}
		public T[] GetComponents<T>() { return GetComponents(typeof(T)).Cast<T>().ToArray(); }

		/// <summary>Depth first from this object; inactive objects only with includeInactive.</summary>
		internal IEnumerable<Component> InChildren(Type type, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) yield break;
			foreach (Component c in mComponents)
				if (!c.mDestroyed && type.IsInstanceOfType(c)) yield return c;
			foreach (Transform child in mTransform.mChildren.ToList())
				foreach (Component c in child.gameObject.InChildren(type, includeInactive))
					yield return c;
		}
		public Component GetComponentInChildren(Type type) { return InChildren(type, false).FirstOrDefault(); }
		public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T)); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
		{
			return InChildren(type, includeInactive).ToArray();
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			return InChildren(typeof(T), includeInactive).Cast<T>().ToArray();
		}
		#endregion

		#region Messages
		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = activeInHierarchy && Engine.Send(this, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
		public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, object value) { BroadcastMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Transform t in Engine.Subtree(mTransform).ToList())
				if (t.gameObject.activeInHierarchy && Engine.Send(t.gameObject, methodName, value)) received = true;
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
		}
		#endregion

		#region Find
		/// <summary>An active object by name, or by a path of names from a root ("a/b").</summary>
		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string[] parts = name.Trim('/').Split('/');
				foreach (GameObject root in Engine.SceneObjects().Where(g => g.transform.parent == null && g.name == parts[0]))
				{
					Transform t = root.transform;
					for (int i = 1; i < parts.Length && t != null; i++) t = t.Find(parts[i]);
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				return null;
			}
			return Engine.SceneObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that matches nothing gives null in this stub, defined or not; Unity throws a
			// UnityException when the tag is not defined.
			return Engine.SceneObjects().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
		}
		#endregion
	}

	public class Component : Object
	{
		internal GameObject mGameObject;
		public GameObject gameObject { get { return mGameObject; } }
		public Transform transform { get { return mGameObject.transform; } }
		public override string name { get { return mGameObject.name; } set { mGameObject.name = value; } }
		public string tag { get { return mGameObject.tag; } set { mGameObject.tag = value; } }
		public bool CompareTag(string t) { return mGameObject.tag == t; }

		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public Component GetComponent(Type type) { return mGameObject.GetComponent(type); }
		public T GetComponent<T>() { return mGameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return mGameObject.GetComponents<T>(); }
		public Component[] GetComponents(Type type) { return mGameObject.GetComponents(type); }
		public T GetComponentInChildren<T>() { return mGameObject.GetComponentInChildren<T>(); }
		public Component GetComponentInChildren(Type type) { return mGameObject.GetComponentInChildren(type); }
		public T[] GetComponentsInChildren<T>() { return mGameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return mGameObject.GetComponentsInChildren<T>(includeInactive); }

		public void SendMessage(string m) { mGameObject.SendMessage(m); }
		public void SendMessage(string m, object v) { mGameObject.SendMessage(m, v); }
		public void SendMessage(string m, SendMessageOptions o) { mGameObject.SendMessage(m, o); }
		public void SendMessage(string m, object v, SendMessageOptions o) { mGameObject.SendMessage(m, v, o); }
		public void BroadcastMessage(string m) { mGameObject.BroadcastMessage(m); }
		public void BroadcastMessage(string m, object v) { mGameObject.BroadcastMessage(m, v); }
		public void BroadcastMessage(string m, SendMessageOptions o) { mGameObject.BroadcastMessage(m, o); }
		public void BroadcastMessage(string m, object v, SendMessageOptions o) { mGameObject.BroadcastMessage(m, v, o); }
	}

	public class Behaviour : Component
	{
		[SerializeField] bool mEnabled = true;
		public bool enabled
		{
			get { return mEnabled; }
			set
			{
				if (mEnabled == value) return;
				mEnabled = value;
				Engine.EnabledChanged(this);
			}
		}
	}
}
