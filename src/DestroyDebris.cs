/*
 * Handles one debris piece, which stays frozen in place until BlastOff. For EXPLODE it then plays
 * a pooled particle effect and is done at once; for other modes physics throws it and a Dissolve,
 * Spin or Despawn coroutine runs. Each coroutine ends in Finish, which freezes the body, restores
 * the recorded pose and sets IsDone, the flag DestroyAS polls. ActivateObjectComponent resets
 * layer, active state and IsDone for reuse.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class DestroyDebris : MonoBehaviour, IObjectComponent, IInitialize {
	
	public ObjectPoolCS.ParticleType explosion;
	public AudioClip spinSound;
	
	float fadeTime;
	int defaultLayer;
	Material dissolveMat;
	Material defaultMat;

	IPoolParticle particleSys;
	Vector3 direction;

	MeshRenderer rend;
	Rigidbody rig;
	
	public Transform Trans {get; private set;}
	public DestroyAS.Destruction destruction{get; set;}
	public bool IsDone{get; private set;}
	
	float timeBeforeExplosion;
	
	List<DamageParticleEmitter> emitter;
	Vector3 originPosition;
	Quaternion originRotation;
	Color currentcolor;
	Collider col;
	
	public void Initialize(){
		col = GetComponent<Collider>();
		emitter = new List<DamageParticleEmitter>(GetComponentsInChildren<DamageParticleEmitter>(true));
		defaultLayer = gameObject.layer;
		
		rig = GetComponent<Rigidbody>();
		if(rig != null){
			// Keeps the piece fixed and weightless while the object is intact; BlastOff lifts
			// both.
			rig.constraints = RigidbodyConstraints.FreezePositionX |
							  RigidbodyConstraints.FreezePositionY |
							  RigidbodyConstraints.FreezePositionZ |
							  RigidbodyConstraints.FreezeRotation;
			rig.useGravity = false;
		}
		
		Trans = transform;
		// Recorded once, so Finish can put the piece back in place for its next use.
		originPosition = Trans.position;
		originRotation = Trans.rotation;
		
		if(explosion == ObjectPoolCS.ParticleType.NONE){
			Debug.LogWarning("Objekt: " + gameObject.name + " Skript: " + this.GetType().ToString() + " hat PoolType NONE, SMALLEXPLOSION wird als default gesetzt!");
			explosion = ObjectPoolCS.ParticleType.SMALLEXPLOSION;
		}
		// The effect object is taken from the pool here and reused for every later PlayEffect
		// call.
		var go = ObjectPoolCS.GetObjectPool((ObjectPoolCS.PoolType)explosion).GetObject(Trans);
		particleSys = InterfaceController.GetInterface<IPoolParticle>(go);
		
		fadeTime = 0.3f;
		// This is the float overload of Random.Range, so the spin delay can be any value from 1.5
		// to 3 seconds.
		timeBeforeExplosion = UnityEngine.Random.Range(1.5f, 3);
	}
	
	public void ActivateObjectComponent() {
		gameObject.layer = defaultLayer;
		gameObject.SetActive(true);
		IsDone = false;
	}
	public void DeactivateObjectComponent(){}
	
	public void BlastOff(){
		if(destruction == DestroyAS.Destruction.EXPLODE){
			if(particleSys != null){
				particleSys.PlayEffect(Trans);
			}
			IsDone = true;
		}else if(gameObject.activeInHierarchy && Trans != null){
			
			if(this.gameObject.layer != 21){ //otherwise fails because does not exists in playership
				gameObject.layer = 9; //does not collide with enemies
			}
			
			switch(destruction){
				case DestroyAS.Destruction.DISSOLVE:
					StartCoroutine(Dissolve());
					break;	
				case DestroyAS.Destruction.SPIN:
					StartCoroutine(Spin());
					break;		
				case DestroyAS.Destruction.FLOAT:
					StartCoroutine(Despawn());
					break;
			}
			
			Trans.parent = null;
			
			rig.useGravity = true;
			rig.constraints = RigidbodyConstraints.None;		
			// The integer overload of Random.Range is used here, so the blast origin is offset by
			// whole units, from -5 to 4 on x and y and from -10 to 9 on z.
			rig.AddExplosionForce(500f, new Vector3(Trans.position.x + UnityEngine.Random.Range(-5, 5), Trans.position.y + UnityEngine.Random.Range(-5, 5), Trans.position.z + UnityEngine.Random.Range(-10, 10)), 20f);
		}
	}
	
	public void SetMaterial(DestroyAS.Destruction dest){
		rend = GetComponent<MeshRenderer>();
		destruction = dest;
		// rend is looked up for every mode, because Dissolve and Despawn both read it.
		if(destruction == DestroyAS.Destruction.DISSOLVE && rend != null){
			defaultMat = Singleton.GetVariableContainer().GetInstance(rend.materials[0]);
			dissolveMat = Singleton.GetVariableContainer().GetDissolved(defaultMat);
			rend.material = defaultMat;
		}
	}
	
	private IEnumerator Dissolve(){ 
		col.enabled = true;

		yield return new WaitForSeconds(0.1f);
		
		if(gameObject.layer == 24){ //So teile von verschiedenen Objekten explodieren nicht gleichzeitig
			yield return new WaitForSeconds(UnityEngine.Random.Range(0f, 1f));
		}

		Singleton.GetAudioCS().PlayPitchedSound(spinSound); //hardcoded aber kein anderer Effekt benutzt Sound
		particleSys.PlayEffect(Trans); //Particle
		for(var i = 0; i < emitter.Count; i++){
			emitter[i].StartEmitting(); //zusätzliche SmokeTrails
		} //End Particle
		rend.material = dissolveMat;
		var t = 1f;
		
		while (t > 0f){
			// With fadeTime 0.3, the dissolve power falls from 1 to 0 in about 3.3 seconds.
			t -= Time.deltaTime*fadeTime;
			rend.material.SetFloat("_DissolvePower", t);
		  	yield return UpdateController.CoroutineState();
		}
	
		Finish();
		
		gameObject.SetActive(false);
		// Restores the intact material after hiding, so a reused piece does not appear half
		// dissolved.
		rend.material = defaultMat;
	}
	
	private IEnumerator Despawn(){
		col.enabled = true;
		
		//Particle
		particleSys.PlayEffect(Trans); //Particle
		for(var i = 0; i < emitter.Count; i++) {
			emitter[i].StartEmitting(); //zusätzliche SmokeTrails
		} //End Particle
		
		// isVisible turns false once no camera renders the piece; one more second then passes
		// before the reset.
		while(rend.isVisible){
			yield return UpdateController.CoroutineState();
		}
		yield return new WaitForSeconds(1f);
		
		Finish();
		
		gameObject.SetActive(false);
	}
	
	private IEnumerator Spin(){
		if(UnityEngine.Random.Range(0f, 1f) > 0.9f){  //10% Chance des Spins
			for(var i = 0; i < emitter.Count; i++){
				emitter[i].StartEmitting();
			}
			Singleton.GetAudioCS().PlayPitchedSound(spinSound); //hardcoded aber kein anderer Effekt benutzt Sound

			yield return new WaitForSeconds(timeBeforeExplosion);
		}else{
			yield return new WaitForEndOfFrame();
		}
		
		particleSys.PlayEffect(Trans);
		// The piece stays active after Spin; only Dissolve and Despawn hide it.
		Finish();
	}
	
	void Finish(){
		for(var i = 0; i < emitter.Count; i++){
			emitter[i].StopEmitting();
		}
		rig.constraints = RigidbodyConstraints.FreezePositionX |
						  RigidbodyConstraints.FreezePositionY |
						  RigidbodyConstraints.FreezePositionZ |
						  RigidbodyConstraints.FreezeRotation;
		if(this.gameObject.layer != 16){ //Weil Player am pool overwritten wird und damit disapear....
			Trans.position = originPosition;
			Trans.rotation = originRotation;
		}
		IsDone = true;
	}
	
	void CancelAll(){
		CancelInvoke();
		StopAllCoroutines();
	}
	 
}
