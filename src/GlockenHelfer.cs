/*
 * Drives two child animations and all child colliders together. Initialize picks the two
 * animations by substrings of their object names and collects the colliders. GlockeAuf plays the
 * first pair of clips with a sound and enables the colliders; GlockeZu plays the second pair and
 * disables them. Initialize must run before either of them.
 */
using System.Linq;

using UnityEngine;

public class GlockenHelfer : MonoBehaviour, IInitialize
{
	public AnimationClip linkeGlockeAuf;
	public AnimationClip rechteGlockeAuf;
	public AnimationClip linkeGlockeZu;
	public AnimationClip rechteGlockeZu;
	public Collider[] col;
	public AudioClip openCloseSound;
	private IAudioCS iAudio;

	private Animation links;
	private Animation rechts;

	public void Initialize()
	{
		foreach (var a in GetComponentsInChildren<Animation>())
		{
			// The substring match is case-sensitive. A name containing both side substrings goes
			// to links, and a later match overwrites an earlier one.
			if (a.gameObject.name.Contains("ugel"))
			{
				if (a.gameObject.name.Contains("inks"))
				{
					links = a;
				}
				else if (a.gameObject.name.Contains("echts"))
				{
					rechts = a;
				}
				else
				{
					Debug.Log("keine Glockenanimationen da :( ");
				}
			}
		}
		// Replaces whatever colliders were assigned in the inspector.
		col = GetComponentsInChildren<Collider>();
		iAudio = Singleton.GetAudioCS();
	}

	public void GlockeAuf()
	{
		iAudio.PlayUnpitchedSound(openCloseSound);
		links.Play(linkeGlockeAuf.name);
		rechts.Play(rechteGlockeAuf.name);
		foreach (var a in col)
		{
			a.enabled = true;
		}
	}

	public void GlockeZu()
	{
		iAudio.PlayUnpitchedSound(openCloseSound);
		links.Play(linkeGlockeZu.name);
		rechts.Play(rechteGlockeZu.name);
		ColliderOff();
	}

	public void ColliderOff()
	{
		foreach (var a in col)
		{
			a.enabled = false;
		}
	}
}
