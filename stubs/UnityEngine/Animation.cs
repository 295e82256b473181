// Stand-in for Unity 4's legacy Animation: clips are blank placeholders (a name, a length, a wrap
// mode, events). A playing clip runs for its length on scaled time (Loop until stopped), and its
// AnimationEvents call their method by name on the animated object at their time.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum QueueMode { CompleteOthers, PlayNow }
	public enum PlayMode { StopSameLayer, StopAll }

	public sealed class AnimationEvent
	{
		public string functionName;
		public float time;
		public string stringParameter;
		public Object objectReferenceParameter;
	}

	public sealed class AnimationClip : Object
	{
		[SerializeField] float mLength = 1f;
		[SerializeField] WrapMode mWrapMode;
		readonly List<AnimationEvent> mEvents = new List<AnimationEvent>();
		public float length { get { return mLength; } set { mLength = value; } }
		public WrapMode wrapMode { get { return mWrapMode; } set { mWrapMode = value; } }
		public void AddEvent(AnimationEvent e) { mEvents.Add(e); }
		internal IList<AnimationEvent> Events { get { return mEvents; } }
	}

	public sealed class AnimationState
	{
		internal AnimationClip mClip;
		internal bool mPlaying;
		public string name { get; internal set; }
		public AnimationClip clip { get { return mClip; } }
		public float time { get; set; }
		public float speed { get; set; }
		public float weight { get; set; }
		public bool enabled { get { return mPlaying; } set { mPlaying = value; } }
		public float length { get { return mClip.length; } }
		public WrapMode wrapMode { get; set; }
	}

	public class Animation : Behaviour, IEnumerable
	{
		[SerializeField] AnimationClip mClip;
		[SerializeField] List<AnimationClip> mClips = new List<AnimationClip>();
		[SerializeField] List<string> mClipNames = new List<string>();
		[SerializeField] bool mPlayAutomatically = true;
		[SerializeField] WrapMode mWrapMode;
		List<AnimationState> mStates;
		readonly List<string> mQueue = new List<string>();

		public AnimationClip clip { get { return mClip; } set { mClip = value; } }
		public bool playAutomatically { get { return mPlayAutomatically; } set { mPlayAutomatically = value; } }
		public WrapMode wrapMode { get { return mWrapMode; } set { mWrapMode = value; } }
		public bool animatePhysics { get; set; }

		List<AnimationState> States
		{
			get
			{
				if (mStates == null)
				{
					mStates = new List<AnimationState>();
					for (int i = 0; i < mClips.Count; i++) mStates.Add(NewState(mClips[i], mClipNames[i]));
					if (mClip != null && !mClips.Contains(mClip)) mStates.Add(NewState(mClip, mClip.name));
				}
				return mStates;
			}
		}
		AnimationState NewState(AnimationClip c, string n)
		{
			WrapMode w = c.wrapMode != WrapMode.Default ? c.wrapMode : mWrapMode;
			return new AnimationState { mClip = c, name = n, speed = 1, weight = 1, wrapMode = w };
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			mClips.Add(clip);
			mClipNames.Add(newName);
			States.RemoveAll(s => s.name == newName);
			States.Add(NewState(clip, newName));
		}
		public AnimationState this[string name] { get { return States.FirstOrDefault(s => s.name == name); } }
		public IEnumerator GetEnumerator() { return States.ToList().GetEnumerator(); }

		public bool isPlaying { get { return States.Any(s => s.mPlaying); } }
		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.mPlaying; }

		public bool Play() { return mClip != null && Play(mClip.name); }
		public bool Play(string name)
		{
			AnimationState s = this[name];
			if (s == null)
			{
				Debug.LogWarning("The animation state " + name + " could not be played because it couldn't be found!");
				return false;
			}
			foreach (AnimationState o in States) if (o != s) o.mPlaying = false;
			mQueue.Clear();
			s.mPlaying = true;
			s.time = 0;
			return true;
		}
		/// <summary>
		/// The play mode is ignored in this stub, so every other state stops whatever mode is
		/// given, while Unity honours the mode.
		/// </summary>
		public bool Play(string name, PlayMode mode) { return Play(name); }
		/// <summary>
		/// Cross-fades switch at once in this stub, with no fade, unlike Unity, which fades the
		/// other states out over the fade length.
		/// </summary>
		public void CrossFade(string name) { Play(name); }
		public void CrossFade(string name, float fadeLength) { Play(name); }
		/// <summary>Plays the clip beside the others, from where it stands.</summary>
		public void Blend(string name)
		{
			AnimationState s = this[name];
			if (s != null && !s.mPlaying) { s.mPlaying = true; s.time = 0; }
		}
		/// <summary>
		/// The target weight is ignored here, while Unity moves the state's weight toward it.
		/// </summary>
		public void Blend(string name, float targetWeight) { Blend(name); }
		public AnimationState PlayQueued(string name) { return PlayQueued(name, QueueMode.CompleteOthers); }
		public AnimationState PlayQueued(string name, QueueMode mode)
		{
			AnimationState s = this[name];
			if (s == null) return null;
			if (mode == QueueMode.PlayNow || !isPlaying) Play(name);
			else mQueue.Add(name);
			return s;
		}
		public AnimationState CrossFadeQueued(string name) { return PlayQueued(name); }
		public AnimationState CrossFadeQueued(string name, float fadeLength, QueueMode mode) { return PlayQueued(name, mode); }
		public void Stop() { foreach (AnimationState s in States) { s.mPlaying = false; s.time = 0; } mQueue.Clear(); }
		public void Stop(string name) { AnimationState s = this[name]; if (s != null) { s.mPlaying = false; s.time = 0; } }
		/// <summary>
		/// Sample does nothing in this stub, while Unity applies the current state of the playing
		/// clips to the object at once.
		/// </summary>
		public void Sample() { }

		internal void OnEngineEnable()
		{
			if (mPlayAutomatically && mClip != null) Play(mClip.name);
		}

		/// <summary>Moves each playing state on, firing the events it passes and ending clips that run out.</summary>
		internal void Advance(float dt)
		{
			foreach (AnimationState s in States.ToList())
			{
				if (!s.mPlaying) continue;
				float from = s.time, to = from + dt * s.speed, len = s.length;
				s.time = to;
				// PingPong counts as Loop here, so time only grows and the clip never runs
				// backward as it does in Unity.
				bool loop = s.wrapMode == WrapMode.Loop || s.wrapMode == WrapMode.PingPong;
				foreach (AnimationEvent e in s.clip.Events.ToList())
				{
					float first = loop && len > 0 ? e.time + len * Mathf.FloorToInt(from / len) : e.time;
					for (float t = first; t <= to; t += len)
					{
						if (t > from || (t == 0 && from == 0)) Fire(e);
						if (!loop || len <= 0 || !s.mPlaying) break;
					}
					if (!s.mPlaying || mDestroyed) break;
				}
				if (!loop && s.wrapMode != WrapMode.ClampForever && s.time >= len && s.mPlaying)
				{
					s.mPlaying = false;
					s.time = 0;
				}
			}
			if (mQueue.Count > 0 && !isPlaying)
			{
				string next = mQueue[0];
				mQueue.RemoveAt(0);
				AnimationState n = this[next];
				if (n != null) { n.mPlaying = true; n.time = 0; }
			}
		}

		void Fire(AnimationEvent e)
		{
			object arg = e.objectReferenceParameter != null ? (object)e.objectReferenceParameter
				: e.stringParameter != null ? (object)e.stringParameter : null;
			if (!gameObject.activeInHierarchy) return;
			if (!Engine.Send(gameObject, e.functionName, arg))
				Debug.LogError("AnimationEvent '" + e.functionName + "' has no receiver! Are you missing a component?");
		}
	}
}
