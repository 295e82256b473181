// Stand-in for Unity 4's physics: box, sphere and capsule colliders as simple volumes; each fixed
// step overlapping enabled colliders of active objects get OnCollisionEnter/Stay/Exit, honouring
// Physics.IgnoreLayerCollision; Raycast and CapsuleCast against the same volumes. Rigidbody keeps
// the members called and moves nothing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32,
		FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		[SerializeField] bool mUseGravity = true;
		[SerializeField] RigidbodyConstraints mConstraints;
		public bool useGravity { get { return mUseGravity; } set { mUseGravity = value; } }
		public RigidbodyConstraints constraints { get { return mConstraints; } set { mConstraints = value; } }
		/// <summary>
		/// The value is only stored here and never moves the object, unlike Unity, where the
		/// physics step moves the body by it.
		/// </summary>
		public Vector3 velocity { get; set; }
		/// <summary>
		/// The force is ignored and nothing moves in this stub, unlike Unity, which pushes the body
		/// away from the explosion point.
		/// </summary>
		public void AddExplosionForce(float force, Vector3 position, float radius) { }
	}

	public class Collision
	{
		internal Collider mCollider;
		public Collider collider { get { return mCollider; } }
		public GameObject gameObject { get { return mCollider.gameObject; } }
		public Transform transform { get { return mCollider.transform; } }
		public Rigidbody rigidbody { get { return mCollider.attachedRigidbody; } }
	}

	public struct RaycastHit
	{
		internal Collider mCollider;
		public Collider collider { get { return mCollider; } }
		public Transform transform { get { return mCollider == null ? null : mCollider.transform; } }
		public float distance { get; internal set; }
		public Vector3 point { get; internal set; }
	}

	/// <summary>A world volume: a segment with a radius (sphere, capsule) or an axis-aligned box.</summary>
	internal struct Volume
	{
		public bool Box;
		public Vector3 A, B, Min, Max;
		public float Radius;
	}

	public abstract class Collider : Component
	{
		[SerializeField] bool mEnabled = true;
		[SerializeField] bool mIsTrigger;
		[SerializeField] Vector3 mCenter;
		public bool enabled { get { return mEnabled; } set { mEnabled = value; } }
		public bool isTrigger { get { return mIsTrigger; } set { mIsTrigger = value; } }
		public Vector3 center { get { return mCenter; } set { mCenter = value; } }
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody r = t.GetComponent<Rigidbody>();
					if (r != null) return r;
				}
				return null;
			}
		}
		internal abstract Volume World();
		internal float MaxScale { get { Vector3 s = transform.lossyScale; return Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z))); } }
	}

	public class BoxCollider : Collider
	{
		[SerializeField] Vector3 mSize = Vector3.one;
		public Vector3 size { get { return mSize; } set { mSize = value; } }
		/// <summary>
		/// A rotated box is widened to the world-aligned bounds of its eight corners, so it can
		/// touch things its real faces do not, unlike Unity, which collides against the oriented
		/// box.
		/// </summary>
		internal override Volume World()
		{
			Vector3 h = mSize * 0.5f, min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = -min;
			for (int i = 0; i < 8; i++)
			{
				Vector3 c = transform.TransformPoint(center + new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z));
				min = new Vector3(Mathf.Min(min.x, c.x), Mathf.Min(min.y, c.y), Mathf.Min(min.z, c.z));
				max = new Vector3(Mathf.Max(max.x, c.x), Mathf.Max(max.y, c.y), Mathf.Max(max.z, c.z));
			}
			return new Volume { Box = true, Min = min, Max = max };
		}
	}

	public class SphereCollider : Collider
	{
		[SerializeField] float mRadius = 0.5f;
		public float radius { get { return mRadius; } set { mRadius = value; } }
		internal override Volume World()
		{
			Vector3 c = transform.TransformPoint(center);
			return new Volume { A = c, B = c, Radius = mRadius * MaxScale };
		}
	}

	public class CapsuleCollider : Collider
	{
		[SerializeField] float mRadius = 0.5f, mHeight = 2f;
		[SerializeField] int mDirection = 1;
		public float radius { get { return mRadius; } set { mRadius = value; } }
		public float height { get { return mHeight; } set { mHeight = value; } }
		public int direction { get { return mDirection; } set { mDirection = value; } }
		internal override Volume World()
		{
			Vector3 axis = Vector3.zero;
			axis[mDirection] = Mathf.Max(0, mHeight * 0.5f - mRadius);
			return new Volume { A = transform.TransformPoint(center - axis), B = transform.TransformPoint(center + axis), Radius = mRadius * MaxScale };
		}
	}

	public static class Physics
	{
		static readonly HashSet<int> sIgnored = new HashSet<int>();
		static HashSet<KeyValuePair<Collider, Collider>> sTouching = new HashSet<KeyValuePair<Collider, Collider>>();

		internal static void Reset() { sIgnored.Clear(); sTouching.Clear(); }

		public static void IgnoreLayerCollision(int layer1, int layer2) { IgnoreLayerCollision(layer1, layer2, true); }
		/// <summary>
		/// No layer range is checked here, unlike Unity, which rejects layers outside 0 to 31.
		/// Out-of-range pairs can also produce overlapping keys.
		/// </summary>
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
		{
			int key = Mathf.Min(layer1, layer2) * 32 + Mathf.Max(layer1, layer2);
			if (ignore) sIgnored.Add(key); else sIgnored.Remove(key);
		}
		public static bool GetIgnoreLayerCollision(int layer1, int layer2)
		{
			return sIgnored.Contains(Mathf.Min(layer1, layer2) * 32 + Mathf.Max(layer1, layer2));
		}

		#region Geometry
		static Vector3 ClosestOnSegment(Vector3 a, Vector3 b, Vector3 p)
		{
			Vector3 ab = b - a;
			float l = ab.sqrMagnitude;
			return l < 1e-10f ? a : a + ab * Mathf.Clamp01(Vector3.Dot(p - a, ab) / l);
		}
		static Vector3 ClosestInBox(Volume v, Vector3 p)
		{
			return new Vector3(Mathf.Clamp(p.x, v.Min.x, v.Max.x), Mathf.Clamp(p.y, v.Min.y, v.Max.y), Mathf.Clamp(p.z, v.Min.z, v.Max.z));
		}
		/// <summary>The distance between a segment and a volume's core (its segment, or its box), sampled along the segment.</summary>
		static float Distance(Vector3 a, Vector3 b, Volume v)
		{
			float best = float.MaxValue;
			const int n = 16;
			for (int i = 0; i <= n; i++)
			{
				Vector3 p = Vector3.Lerp(a, b, i / (float)n);
				Vector3 q = v.Box ? ClosestInBox(v, p) : ClosestOnSegment(v.A, v.B, p);
				if (!v.Box)
				{
					// Refine: the closest point on this segment to q.
					p = ClosestOnSegment(a, b, q);
					q = ClosestOnSegment(v.A, v.B, p);
				}
				best = Mathf.Min(best, (p - q).magnitude);
			}
			return best;
		}
		internal static bool Overlap(Volume x, Volume y)
		{
			if (x.Box && y.Box)
				return x.Min.x <= y.Max.x && x.Max.x >= y.Min.x && x.Min.y <= y.Max.y && x.Max.y >= y.Min.y && x.Min.z <= y.Max.z && x.Max.z >= y.Min.z;
			if (x.Box) { Volume t = x; x = y; y = t; }
			return Distance(x.A, x.B, y) <= x.Radius + y.Radius;
		}
		#endregion

		/// <summary>One fixed step's contacts.</summary>
		internal static void Simulate(List<Collider> all)
		{
			// Triggers take part in no contacts here and no OnTrigger messages are sent, unlike
			// Unity.
			var colliders = all.Where(c => c.enabled && !c.isTrigger).ToList();
			var volumes = colliders.Select(c => c.World()).ToList();
			var now = new HashSet<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || GetIgnoreLayerCollision(a.gameObject.layer, b.gameObject.layer)) continue;
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					// Two overlapping colliders with no Rigidbody still touch and get messages
					// here, unlike Unity, which needs a Rigidbody on at least one of them.
					if (ra != null && ra == rb) continue;
					if (Overlap(volumes[i], volumes[j])) now.Add(new KeyValuePair<Collider, Collider>(a, b));
				}
			var before = sTouching;
			sTouching = now;
			foreach (var pair in now.ToList())
				Contact(pair, before.Contains(pair) ? "OnCollisionStay" : "OnCollisionEnter");
			foreach (var pair in before.Where(p => !now.Contains(p)).ToList())
				if (pair.Key && pair.Value) Contact(pair, "OnCollisionExit");
		}

		static void Contact(KeyValuePair<Collider, Collider> pair, string message)
		{
			Notify(pair.Key, pair.Value, message);
			Notify(pair.Value, pair.Key, message);
		}

		static void Notify(Collider self, Collider other, string message)
		{
			if (!self || !other || !self.gameObject.activeInHierarchy) return;
			Collision c = new Collision { mCollider = other };
			self.gameObject.SendMessage(message, c, SendMessageOptions.DontRequireReceiver);
			Rigidbody r = self.attachedRigidbody;
			if (r != null && r.gameObject != self.gameObject && r.gameObject.activeInHierarchy)
				r.gameObject.SendMessage(message, c, SendMessageOptions.DontRequireReceiver);
		}

		static IEnumerable<Collider> Candidates(int mask)
		{
			return Object.FindObjectsOfType(typeof(Collider)).Cast<Collider>()
				.Where(c => c.enabled && ((1 << c.gameObject.layer) & mask) != 0);
		}

		#region Casts
		public static bool Raycast(Ray ray, float distance, int layerMask)
		{
			RaycastHit hit;
			return Cast(ray.origin, ray.origin, 0f, ray.direction, distance, layerMask, out hit);
		}
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask)
		{
			return Cast(ray.origin, ray.origin, 0f, ray.direction, distance, layerMask, out hit);
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance, int layerMask)
		{
			return Cast(origin, origin, 0f, direction.normalized, distance, layerMask, out hit);
		}
		public static bool CapsuleCast(Vector3 point1, Vector3 point2, float radius, Vector3 direction, out RaycastHit hit, float distance, int layerMask)
		{
			return Cast(point1, point2, radius, direction.normalized, distance, layerMask, out hit);
		}

		/// <summary>
		/// Sweeps a capsule (a ray when both points meet and the radius is 0) and returns the nearest
		/// collider it reaches; colliders it overlaps at the start are passed over, as Unity's casts do.
		/// </summary>
		static bool Cast(Vector3 p1, Vector3 p2, float radius, Vector3 dir, float distance, int mask, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float best = float.MaxValue;
			// Hits are found by stepping 0.25 along the cast. A reported distance of 0.75 means
			// first contact lies between 0.5 and 0.75, unlike Unity's exact distance. Anything
			// thinner than a step may also be passed over.
			const float step = 0.25f;
			foreach (Collider c in Candidates(mask))
			{
				Volume v = c.World();
				float reach = radius + (v.Box ? 0 : v.Radius);
				if (Distance(p1, p2, v) <= reach) continue;
				if (Distance(p1, p2 + dir * distance, v) > reach && Distance(p1 + dir * distance, p2 + dir * distance, v) > reach) continue;
				for (float t = step; t <= distance + 1e-4f && t < best; t += step)
					if (Distance(p1 + dir * t, p2 + dir * t, v) <= reach)
					{
						best = t;
						hit.mCollider = c;
						hit.distance = t;
						// The point lies on the swept axis, not on the collider's surface where
						// Unity reports it.
						hit.point = p2 + dir * t;
						break;
					}
			}
			return hit.mCollider != null;
		}
		#endregion
	}
}
