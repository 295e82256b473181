// Stand-in for Unity 4's audio: clips are blank placeholders with a name and a length; an
// AudioSource prints "music <clip>" when it plays and "sound <clip>" for a one-shot.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		[SerializeField] float mLength = 1f;
		public float length { get { return mLength; } set { mLength = value; } }
	}

	public class AudioSource : Behaviour
	{
		[SerializeField] AudioClip mClip;
		[SerializeField] float mVolume = 1f, mPitch = 1f;
		[SerializeField] bool mLoop;
		bool mPlaying, mPaused;
		float mStarted, mPausedAt;

		/// <summary>A new clip stops the source, as Unity's does.</summary>
		public AudioClip clip { get { return mClip; } set { if (value != mClip) Stop(); mClip = value; } }
		public float volume { get { return mVolume; } set { mVolume = Mathf.Clamp01(value); } }
		public float pitch { get { return mPitch; } set { mPitch = value; } }
		public bool loop { get { return mLoop; } set { mLoop = value; } }
		/// <summary>Playing until the clip has run its length in real time, or for ever when looping.</summary>
		public bool isPlaying
		{
			get
			{
				if (!mPlaying || mPaused) return false;
				if (!mLoop && Time.realtimeSinceStartup - mStarted >= mClip.length / Mathf.Max(0.01f, Mathf.Abs(mPitch))) mPlaying = false;
				return mPlaying;
			}
		}

		public void Play()
		{
			if (mClip == null) return;
			if (mPaused && mPlaying) { mPaused = false; mStarted += Time.realtimeSinceStartup - mPausedAt; }
			else { mPlaying = true; mPaused = false; mStarted = Time.realtimeSinceStartup; }
			Engine.Print("music " + mClip.name);
		}
		public void Stop() { mPlaying = false; mPaused = false; }
		public void Pause()
		{
			if (!mPlaying || mPaused) return;
			mPaused = true;
			mPausedAt = Time.realtimeSinceStartup;
		}
		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (clip != null) Engine.Print("sound " + clip.name);
		}
	}
}
