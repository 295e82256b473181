/*
 * Turret driven by event ids. StartEventComponent and StartEvent activate it, optionally after a
 * wait and an opening animation, and completion is reported through onComponentFinished.
 * UnhittableCheck compares the incoming id with the activation and destruction ids to decide
 * whether the turret opens, becomes untargetable or is destroyed. Deactivate stops every coroutine
 * and signals completion before the base deactivation.
 */
using System;
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(StatisticSender))]
[RequireComponent(typeof(ModuleController))]
[RequireComponent(typeof(FireAndForgetTargetAS))]
[RequireComponent(typeof(RotateAS))]
[RequireComponent(typeof(WeaponModule))]
public class Turret : ComponentContainer, IEventComponent, IEvent {
	public EventController.EventMode eventMode;

	public float priority = 1;

	[SerializeField]
	protected int Activation_ID;
	[SerializeField]
	protected int Destruction_ID;

	public AnimationClip openingAnimation;
	public float waitTime;
	public AudioClip openingSound;
	public bool dontWaitForMe;
	public bool dontActivateOnTrigger;
	#region Interfaces
	public int ActivationID {
		get{ return Activation_ID; } set { Activation_ID = value; }
	}
	
	public int DestructionID {
		get{ return Destruction_ID; } set { Destruction_ID = value; }
	}

	public bool TriggerFlag {
		get;
		protected set;
	}

	public GameObject Gameobject {
		get {
			return gameObject;
		}
	}
	
	public virtual void StartEventComponent (int id) {

		StartCoroutine(UnhittableCheck(id));

	}

	protected virtual IEnumerator UnhittableCheck (int id) {
		if(waitTime != 0) {
			yield return new WaitForSeconds(waitTime);
		}
		// The opening plays when the two ids are equal or this event is not the destruction one.
		// Otherwise the turret activates at once and, with dontWaitForMe, reports finished after
		// yielding UpdateController.CoroutineState.
		if(openingAnimation != null && (Destruction_ID == Activation_ID || Destruction_ID != id)) {
			yield return StartCoroutine(WaitForOpeningAnimation());
		} else {
			ActivateContainer();

			if(dontWaitForMe) {
				if(onComponentFinished != null) {
					yield return UpdateController.CoroutineState();
					onComponentFinished(this, EventArgs.Empty);
				}
			}
		}
		// In ARMOR mode, an id below DestructionID disables all colliders and drops the turret as
		// a fire-and-forget target. For example, id 2 with DestructionID 5 does this, while id 5
		// in DESTROY mode deactivates and destroys it.
		if(DestructionID > id) {
			if(eventMode == EventController.EventMode.ARMOR) {
				colliders.ForEach(delegate (Collider i) {
					i.enabled = false;
				});
				GetComponent<FireAndForgetTargetAS>().isValidTarget = false;
			}
		} else if(Destruction_ID == id && eventMode == EventController.EventMode.DESTROY ) {
			Deactivate(this, EventArgs.Empty);
			GetComponent<DestroyAS>().Destroy(this, EventArgs.Empty);
		}
	}
	
	public void StartEvent() {
		if(!dontActivateOnTrigger) {
			if(openingAnimation != null) {
				StartCoroutine(WaitForOpeningAnimation());
			} else {
				ActivateContainer();
			}
		}
	}

	protected virtual IEnumerator WaitForOpeningAnimation () {
		Singleton.GetAudioCS().PlayUnpitchedSound(openingSound);
		anim.Play(openingAnimation.name);
		do{
			yield return UpdateController.CoroutineState();
		} while(anim.IsPlaying(openingAnimation.name) && gameObject.activeInHierarchy);
		yield return new WaitForSeconds(0.5f);
		if(gameObject.activeInHierarchy) {
			ActivateContainer();
		}
	}
	#endregion
	
	public override void Deactivate (object sender, EventArgs args) {
		StopAllCoroutines ();
		Disconect ();
		base.Deactivate (sender, args);
	}
	
	public float GetPrio() {
		return priority;
	}

	public void SetPrio(float p) {
		priority = p;
	}

	public event EventHandler onComponentFinished;

	protected void Disconect() {
		if(onComponentFinished != null) {
			onComponentFinished(this, EventArgs.Empty);
		}
	}
}
