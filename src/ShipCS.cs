/*
 * Ship base that adds every non-null clip from the shared variable container to its Animation at
 * Initialize, so orders can play clips by name at animationSpeed.
 */
using UnityEngine;

[RequireComponent(typeof(Animation))]
public class ShipCS : ComponentContainer {
	public float animationSpeed;

	public override void Initialize () {
		base.Initialize ();
		Singleton.GetVariableContainer().animationClips.ForEach (delegate(AnimationClip c) {
			if(c != null) {
				anim.AddClip(c, c.name);
			}
		});
	}

	public override void SetOrders(OrderArgs args) {
		if(args.Clip != null) {
			PlayAnimation(args.Clip);
		}
	}

	protected void PlayAnimation(AnimationClip clip) {
		anim.enabled = true;
		anim[clip.name].speed = animationSpeed;
		anim.Play (clip.name);
	}
	
	/// <summary>
	/// Plays the clip once, then queues the idle clip as a loop, crossfading over half a second
	/// after the other clips complete.
	/// </summary>
	protected virtual void PlayAnimation (AnimationClip clip, AnimationClip idleClip) {
		anim.enabled = true;
		anim[clip.name].speed = animationSpeed;
		anim[idleClip.name].speed = animationSpeed;
		idleClip.wrapMode = WrapMode.Loop;
		anim.Play (clip.name);
		anim.CrossFadeQueued (idleClip.name, 0.5f, QueueMode.CompleteOthers);
	}
}
