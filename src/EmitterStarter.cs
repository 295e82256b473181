/*
 * Starts an emitter in response to event IDs. StartEventComponent runs Emission when the ID
 * matches Activation_ID and dontStart is false, and it calls StopEmitting when the ID matches
 * Destruction_ID and deactivateMeOnDestroy is set. Emission waits one UpdateController step and
 * raises onComponentFinished. It then either sets emit or, with instantiateFromPool, plays the
 * ParticleSystem of the pooled object that Initialize reparented under this one.
 */
using UnityEngine;
using System;
using System.Collections;

public class EmitterStarter : DefaultParticleEmitter, IEventComponent {
	public int Activation_ID;
	public int Destruction_ID;
	public bool deactivateMeOnDestroy;
	public float 			waittime;
	public bool instantiateFromPool;
	public bool dontStart;
	private ParticleSystem ps;
	
	public event EventHandler onComponentFinished;
	
	public override void Initialize() {
		base.Initialize();
		if(go != null) {
			go.transform.parent = transform;
			ps = go.GetComponent<ParticleSystem>();
		}
	}
	
	public int ActivationID {
		get {return Activation_ID;}
		set {Activation_ID = value;}
	}
	
	public int DestructionID {
		get {return Destruction_ID;}
		set {Destruction_ID = value;}
	}
	
	public GameObject Gameobject {
		get {return gameObject;}
	}

	/// <summary>
	/// Starts the event component.
	/// </summary>
	/// <param name='id'>
	/// <see cref="System.Int32"/>
	/// </param>
	public void StartEventComponent(int id) {
		// Both checks run, so an ID equal to both values starts the coroutine and stops emitting
		// in the same call.
		if(id == Activation_ID && dontStart == false)
			StartCoroutine(Emission());
		if(id == Destruction_ID && deactivateMeOnDestroy)
			StopEmitting();
	}
	
	IEnumerator Emission() {
		yield return UpdateController.CoroutineState();
		DisConnectEvent();
		if(!instantiateFromPool)
			StartEmitting();
		else if(ps != null)
			ps.Play();
	}

	public override void DeactivateObjectComponent() {
		if(ps != null)
			ps.Stop();
		StopEmitting();
		base.DeactivateObjectComponent();
	}
	
	/// <summary>
	/// Unlike StartEventComponent, this ignores dontStart.
	/// </summary>
	public void StartEmission() {
		waittime = 0f;
		StartCoroutine(Emission());
	}
	
	public void StopEmission() {
		DeactivateObjectComponent();
	}
	
	void DisConnectEvent() {
		if(onComponentFinished != null)
			onComponentFinished(this, EventArgs.Empty);
	}
}
