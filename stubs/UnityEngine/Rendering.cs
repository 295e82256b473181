// Stand-ins for Unity 4's Camera (a real projection on the fixed Screen size), Renderer and its
// kinds (visibility from the main camera's view), Material, Texture, Light and ParticleSystem.
// Nothing is drawn; art is a blank placeholder with a name.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		[SerializeField] float mFieldOfView = 60f;
		[SerializeField] float mNear = 0.3f, mFar = 1000f;
		[SerializeField] bool mOrthographic;
		[SerializeField] float mOrthographicSize = 5f;
		[SerializeField] Rect mRect = new Rect(0, 0, 1, 1);
		[SerializeField] int mCullingMask = -1;

		/// <summary>The enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				return Engine.SceneObjects().Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
					.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
			}
		}
		public bool orthographic { get { return mOrthographic; } set { mOrthographic = value; } }
		public float orthographicSize { get { return mOrthographicSize; } set { mOrthographicSize = value; } }
		public Rect rect { get { return mRect; } set { mRect = value; } }
		/// <summary>The layers the camera draws.</summary>
		public int cullingMask { get { return mCullingMask; } set { mCullingMask = value; } }
		public float aspect { get { return Screen.width * mRect.width / (Screen.height * mRect.height); } }

		Vector3 ToLocal(Vector3 p) { return Quaternion.Inverse(transform.rotation) * (p - transform.position); }
		Vector3 ToWorld(Vector3 l) { return transform.position + transform.rotation * l; }
		float HalfHeight(float z) { return mOrthographic ? mOrthographicSize : z * Mathf.Tan(mFieldOfView * 0.5f * Mathf.Deg2Rad); }

		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 l = ToLocal(p);
			float hh = HalfHeight(Mathf.Abs(l.z) < 1e-6f ? 1e-6f : l.z), hw = hh * aspect;
			return new Vector3(0.5f + 0.5f * l.x / hw, 0.5f + 0.5f * l.y / hh, l.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			float hh = HalfHeight(v.z), hw = hh * aspect;
			return ToWorld(new Vector3((v.x - 0.5f) * 2f * hw, (v.y - 0.5f) * 2f * hh, v.z));
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = WorldToViewportPoint(p);
			return new Vector3((mRect.x + v.x * mRect.width) * Screen.width, (mRect.y + v.y * mRect.height) * Screen.height, v.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			return ViewportToWorldPoint(ScreenToViewport(s));
		}
		Vector3 ScreenToViewport(Vector3 s)
		{
			return new Vector3((s.x / Screen.width - mRect.x) / mRect.width, (s.y / Screen.height - mRect.y) / mRect.height, s.z);
		}
		public Ray ScreenPointToRay(Vector3 s)
		{
			Vector3 v = ScreenToViewport(s);
			if (mOrthographic)
			{
				Vector3 o = ViewportToWorldPoint(new Vector3(v.x, v.y, mNear));
				return new Ray(o, transform.forward);
			}
			Vector3 far = ViewportToWorldPoint(new Vector3(v.x, v.y, 1f));
			// The ray starts at the camera's position here, unlike Unity, where a perspective
			// camera's ray starts on the near clip plane.
			return new Ray(transform.position, far - transform.position);
		}
		/// <summary>Whether a point lies in the view between the clip planes.</summary>
		internal bool Sees(Vector3 p)
		{
			Vector3 v = WorldToViewportPoint(p);
			return v.z >= mNear && v.z <= mFar && v.x >= 0 && v.x <= 1 && v.y >= 0 && v.y <= 1;
		}
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class Material : Object
	{
		[SerializeField] Color mColor = Color.white;
		readonly Dictionary<string, object> mValues = new Dictionary<string, object>();
		public Material() { }
		public Material(Material source) { name = source.name; mColor = source.mColor; }
		public Color color { get { return mColor; } set { mColor = value; } }
		public void SetColor(string property, Color c) { mValues[property] = c; if (property == "_Color") mColor = c; }
		public void SetFloat(string property, float f) { mValues[property] = f; }
	}

	public class Renderer : Component
	{
		[SerializeField] bool mEnabled = true;
		[SerializeField] Material[] mMaterials = new Material[0];
		bool mVisible, mInstanced;

		public bool enabled { get { return mEnabled; } set { mEnabled = value; } }
		public bool castShadows { get; set; }
		public bool receiveShadows { get; set; }
		public bool isVisible { get { return mVisible; } }
		public Material sharedMaterial
		{
			get { return mMaterials.Length > 0 ? mMaterials[0] : null; }
			set { if (mMaterials.Length == 0) mMaterials = new Material[1]; mMaterials[0] = value; }
		}
		/// <summary>The renderer's own copies of its materials, made on first use as Unity does.</summary>
		public Material material
		{
			get { Instance(); return sharedMaterial; }
			set { sharedMaterial = value; mInstanced = true; }
		}
		public Material[] materials
		{
			get { Instance(); return mMaterials; }
			set { mMaterials = value; mInstanced = true; }
		}
		void Instance()
		{
			if (mInstanced) return;
			mInstanced = true;
			mMaterials = mMaterials.Select(m => m == null ? null : new Material(m) { name = m.name + " (Instance)" }).ToArray();
		}

		/// <summary>Sends OnBecameVisible and OnBecameInvisible as renderers enter and leave the main camera's view.</summary>
		internal static void UpdateVisibility(List<Renderer> renderers)
		{
			Camera cam = Camera.main;
			foreach (Renderer r in renderers)
			{
				if (r.mDestroyed) continue;
				// Visibility is judged from the renderer's transform position against the main
				// camera only, unlike Unity, which uses the renderer's bounds and counts any
				// camera.
				bool seen = cam != null && r.mEnabled && r.gameObject.activeInHierarchy && cam.Sees(r.transform.position);
				if (seen == r.mVisible) continue;
				r.mVisible = seen;
				if (r.gameObject.activeInHierarchy)
					r.gameObject.SendMessage(seen ? "OnBecameVisible" : "OnBecameInvisible", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		Vector3[] mPositions = new Vector3[0];
		public void SetVertexCount(int count) { System.Array.Resize(ref mPositions, count); }
		public void SetPosition(int index, Vector3 position) { mPositions[index] = position; }
	}

	public class Light : Behaviour { }

	/// <summary>Emits nothing visible; play state, emission flag and colour are kept.</summary>
	public class ParticleSystem : Component
	{
		[SerializeField] bool mEnableEmission = true;
		[SerializeField] Color mStartColor = Color.white;
		bool mPlaying;
		public bool enableEmission { get { return mEnableEmission; } set { mEnableEmission = value; } }
		public Color startColor { get { return mStartColor; } set { mStartColor = value; } }
		public bool isPlaying { get { return mPlaying; } }
		public int particleCount { get; private set; }
		public void Play() { mPlaying = true; }
		public void Stop() { mPlaying = false; }
		/// <summary>
		/// The count only grows and is not cleared by Stop, unlike Unity, where particles expire
		/// over their lifetime.
		/// </summary>
		public void Emit(int count) { particleCount += count; }
	}
}
