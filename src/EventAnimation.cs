/*
 * Plays a sound and an animation clip as one step of an event sequence. On its activation id it
 * waits waitTime seconds, or one update step when waitTime is zero. It then plays audioClip and
 * either starts clip directly or, if another animation is already playing, lets that one end its
 * current cycle and queues clip behind it. With WaitForAnimation it holds until clip stops, and it
 * raises onComponentFinished one step later.
 */
using System;
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(Animation))]
public class EventAnimation : MonoBehaviour, IInitialize, IEventComponent
{
	#region IEventComponent implementation

	public event EventHandler onComponentFinished;

	[SerializeField]
	private int Activation_ID;

	public int ActivationID
	{
		get { return Activation_ID; }
		set { Activation_ID = value; }
	}

	[SerializeField]
	private int Destruction_ID;

	public int DestructionID
	{
		get { return Destruction_ID; }
		set { Destruction_ID = value; }
	}

	public GameObject Gameobject { get { return gameObject; } }

	#endregion IEventComponent implementation

	public AudioClip audioClip;
	private IAudioCS iAudio;
	public AnimationClip clip;
	public float waitTime;
	public bool WaitForAnimation;
	private Animation anim;

	#region IInitialize implementation

	public void Initialize()
	{
		iAudio = Singleton.GetAudioCS();
		anim = GetComponent<Animation>();
	}

	#endregion IInitialize implementation

	#region IEventComponent implementation

	public void StartEventComponent(int id)
	{
		if (Activation_ID == id)
		{
			StartCoroutine(StartComponent(id));
		}
	}

	private IEnumerator StartComponent(int id)
	{
		if (waitTime != 0)
		{
			yield return new WaitForSeconds(waitTime);
		}
		else
		{
			yield return UpdateController.CoroutineState();
		}

		iAudio.PlayUnpitchedSound(audioClip);
		AnimationState astate = null;
		bool queued = false;
		// Only the first playing state found is used. Its wrap mode becomes Once, so it stops
		// after its current cycle instead of looping and the queued clip can follow.
		if (anim.isPlaying)
		{
			foreach (AnimationState aState in anim)
			{
				if (anim.IsPlaying(aState.name))
				{
					astate = aState;
					queued = true;
					anim[aState.name].wrapMode = WrapMode.Once;
					break;
				}
			}
		}
		else
		{
			anim.Play(clip.name);
		}
		if (queued)
		{
			yield return StartCoroutine(WaitForLoop(astate));
		}
		if (WaitForAnimation)
		{
			do
			{
				yield return UpdateController.CoroutineState();
			} while (anim.IsPlaying(clip.name));
		}
		if (onComponentFinished != null)
		{
			yield return UpdateController.CoroutineState();
			onComponentFinished(this, EventArgs.Empty);
		}
	}

	private IEnumerator WaitForLoop(AnimationState a)
	{
		// On a looping state, time keeps growing past one length, so it is stepped down until it
		// lies within one cycle. For example, time 7.5 on a 2 second clip becomes 5.5, 3.5 and
		// then 1.5 over three update steps.
		while (a.time > a.length)
		{
			a.time -= a.length;
			yield return UpdateController.CoroutineState();
		}
		// By default PlayQueued waits for the other animations to finish before starting clip.
		anim.PlayQueued(clip.name);
	}

	#endregion IEventComponent implementation

	public void Incrementio(float speed)
	{
		// Sets the speed of the component's default clip, which need not be clip. For example, a
		// speed of 2 plays it twice as fast.
		anim[anim.clip.name].speed = speed;
	}
}
