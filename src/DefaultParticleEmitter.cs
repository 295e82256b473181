/*
 * Drives a pooled particle effect from the update loop. Initialize takes a PoolParticle of
 * particleType and registers with UpdateController, and UpdateObj then plays one tinted particle
 * per call at this transform. The emit flag, reported by IsActive, is switched by the source that
 * activation selects: container activation, the visibility callbacks, or StartEmitting and
 * StopEmitting. Each switch acts only when its source matches activation.
 */
using UnityEngine;

public class DefaultParticleEmitter : MonoBehaviour, IObjectComponent, IInitialize, IUpdate {
	public bool emit {get; protected set;}
	public enum Activation 		{OnContainerActivation, OnBecameVisible, OnTrigger}
	public Activation 			activation;
	public bool 				inheritRotation;
	public ObjectPoolCS.ParticleType 	particleType;
	public Color 				particleColor = Color.white;
	
	protected Transform 		cachedTrans;
	protected PoolParticle 		particleSys;

	protected int 				particlesToEmit;
	protected GameObject 		go;
	
	public virtual void Initialize() {
		particlesToEmit = 1;
		cachedTrans = transform;
		
		// A null reference here is logged rather than thrown, which leaves particleSys null so
		// UpdateObj skips playing; AddObj still runs.
		try{
		if(particleType != ObjectPoolCS.ParticleType.NONE) {
			go 				= ObjectPoolCS.GetObjectPool((ObjectPoolCS.PoolType)particleType).GetObject(cachedTrans);
			particleSys		= go.GetComponent<PoolParticle>();
			}
		else
			Debug.LogWarning("Objekt: " + gameObject.name + " Skript: " + GetType().ToString() + " hat PoolType NONE!");
		}
		catch(System.NullReferenceException e){
			Debug.Log(""+e+" "+gameObject.name);
		}
		AddObj();
	}
	
	public virtual void ActivateObjectComponent() {
		if(activation == Activation.OnContainerActivation)
			this.emit = true;
	}

	public virtual void DeactivateObjectComponent(){
		// Only the container mode clears emit here; the other modes keep their flag until their
		// own source turns it off.
		if(activation == Activation.OnContainerActivation) {
			this.emit = false;
			CancelInvoke();
			StopAllCoroutines();
		}
	}
	
	public bool IsActive() {
		return emit;
	}

	public void AddObj() {
		UpdateController.AddToUpdate(this);
	}
	
	public void UpdateObj() {
		if(particleSys != null) {
			if(inheritRotation)
				particleSys.transform.rotation = cachedTrans.rotation;
			particleSys.PlayEffect(cachedTrans, 1, particleColor);
		}
	}
	
	public void StartEmitting() {
		if(activation == Activation.OnTrigger)
			emit = true;
	}
	
	public void StopEmitting() {
		if(activation == Activation.OnTrigger)
			emit = false;
	}

	void OnBecameVisible() {
		if(activation == Activation.OnBecameVisible)
			emit = true;
	}

	void OnBecameInvisible() {
		if(activation == Activation.OnBecameVisible) {
			emit = false;
		}
	}
}
