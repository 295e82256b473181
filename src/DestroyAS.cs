/*
 * Breaks an object into debris, either when a countdown runs out or when a child collision
 * receiver reports destruction, and then raises destroy. Initialize collects the DestroyDebris
 * children, gives each the chosen Destruction mode and subscribes to every CollisionReciever's
 * notifyDestroy. DestroyContainer calls BlastOff on each part. For EXPLODE it raises destroy at
 * once; for other modes it waits until CheckParts sees every part done.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class DestroyAS : MonoBehaviour, IObjectComponent, IInitialize {
	public enum Destruction{ EXPLODE, SPIN, DISSOLVE, FLOAT }
	public Destruction destruction;
	
	public float countdown;
	public bool randomizeCountdown;
	
	public event EventHandler<EventArgs> destroy;
	public List<DestroyDebris> parts;
	public List<DamageParticleEmitter> damageEffects;
	
	public Transform Trans {get; private set;}
	
	public void Initialize(){
		Trans = transform; //without this We Have null references in other scripts!

		parts = new List<DestroyDebris>(GetComponentsInChildren<DestroyDebris>(true));
		parts.ForEach(p => p.SetMaterial(destruction));
		
		var collisionRecievers = GetComponentsInChildren<CollisionReciever>(true).ToList();
		collisionRecievers.ForEach(c => c.notifyDestroy += delegate(object sender, EventArgs args) {
			Destroy(sender, args);
		});
		
		if(randomizeCountdown){
			// Spreads the countdown by up to 0.75 seconds either way, so 3 becomes a value between
			// 2.25 and 3.75.
			countdown = UnityEngine.Random.Range(countdown - 0.75f, countdown + 0.75f);
		}
	}
	
	public void ActivateObjectComponent(){	
		// A countdown of zero or less arms no timer, so destruction then comes only from a
		// collision receiver.
		if(countdown > 0f){
			Invoke("DestroyContainer", countdown);
		}
	}
	
	public void DeactivateObjectComponent(){
		if(destruction != Destruction.SPIN){
			CancelInvoke("DestroyContainer");
		}
	}
	
	public virtual void DestroyContainer(){		
		if(damageEffects != null){	
			for(var i = 0; i < damageEffects.Count; i++){
				damageEffects[i].StartEmitting();
			}
		}
		// Drops any pending timer, so a collision-triggered destruction is not repeated when the
		// countdown expires.
		CancelInvoke("DestroyContainer");
		
		for(var i = 0; i < parts.Count; i++){
			parts[i].BlastOff();
		}
		
		if(destruction != Destruction.EXPLODE){
			StartCoroutine(CheckParts());
		}else if(destroy != null){
			destroy(this, EventArgs.Empty);  //some things have to be deactivated before Garbage Collecting (fireandforget target deletion)
		}
	}
	
	public void Destroy(object sender, EventArgs args){
		
		DestroyContainer();
	}
	
	public IEnumerator CheckParts(){ //hide until pieces are gone
		// The do-while waits at least half a second, even when every part is already done or the
		// list is empty.
		do{
			yield return new WaitForSeconds(0.5f);
		}while(parts.Any(p => !p.IsDone));
		
		if(destroy != null){
			destroy(this, EventArgs.Empty);  //some things have to be deactivated before Garbage Collecting (fireandforget target deletion)
		}
	}
}
