/*
 * A firing point on a weapon. InitBarrel caches the transform, takes a pooled particle effect and
 * finds a recoil animation, and OneShotMuzzle then plays both on each shot. InitBarrel must run
 * before SetLoaded or OneShotMuzzle, because both read what it stores.
 */
using System.Collections.Generic;
using UnityEngine;

public class BarrelPoint : MonoBehaviour {
	[SerializeField] protected Animation ReCoil;
	
	public Transform Trans {get; private set;}
	public List<ObjectPoolCS.ProjectileType> projectileSlots;
	public ObjectPoolCS.ParticleType particleType;
	private PoolParticle poolParticle;
	public GameObject loaded;
	
	public void SetLoaded(GameObject go) {
		loaded = go;
		// Trans is null until InitBarrel has run.
		go.transform.parent = null;
		go.transform.parent = Trans;
		go.transform.rotation = Trans.rotation;
	}
	
	public virtual void InitBarrel() {
		Trans = transform;
		// A NONE type falls back to MUZZLE, so the pool lookup never uses NONE.
		if(particleType == ObjectPoolCS.ParticleType.NONE)
			particleType = ObjectPoolCS.ParticleType.MUZZLE;

		GameObject go = ObjectPoolCS.GetObjectPool((ObjectPoolCS.PoolType)particleType).GetObject(Trans);
		poolParticle = go.GetComponent<PoolParticle>();
		
		if(ReCoil == null)
			ReCoil = Trans.parent.GetComponentInChildren<Animation>();
	}
	
	/// <summary>
	/// Plays the muzzle effect and the recoil animation.
	/// </summary>
	public void OneShotMuzzle() {
		poolParticle.PlayEffect(Trans, 1);
		if(ReCoil != null)
			ReCoil.Play();
	}
}
