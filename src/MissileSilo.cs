/*
 * Weapon triggered through UseModule: it waits, plays the silo opening animation, then launches a
 * missile wave every FireTime seconds. Each wave draws fresh random ground targets around the
 * camera. It then sends one pooled missile from each of the first StartRaketenAnz barrels, a count
 * that grows by one per wave up to the barrel count.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Linq;

public class MissileSilo : WeaponModule {
	
	public AudioClip missileSound;
	
	[SerializeField]
	protected Vector3[] mDestinations;
	
	public float waitTillOpen;
	public AnimationClip openSilo; 

	public float FireTime;
	public int StartRaketenAnz;	
	
	public bool LoadetBefore;
	
	protected Camera cam;
	
	public bool resize;
	
	Animation siloAnimation;
	
	public override void Initialize() {
		base.Initialize();
		
		cam = Camera.main;
		if(LoadetBefore){
			for(var i = 0; i < barrelPoints.Count; i++){
				Reload(i);
			}
		}
		SetBarrels(barrelPoints);
		// Holds 15 targets, so Reload(i) requires barrel indices below 15.
		mDestinations = new Vector3[15];
		
		siloAnimation = GetComponentInChildren<Animation>();
	}
	 
	private void SetPositions (){
		for (int i = 0; i < mDestinations.Length; i++){
			mDestinations[i] = HardVector ();
		}
	}
	private Vector3 HardVector (){
		// y is fixed at 0; x lies within 50 of the camera, and z lies from 10 below to 30 above
		// the camera's z.
		return new Vector3(UnityEngine.Random.Range (-50f, 50f) + cam.transform.position.x, 0, UnityEngine.Random.Range (30f, -10f) + cam.transform.position.z);
	}
	protected override void SyncFire() {
		foreach(BarrelPoint index in barrelPoints){
			InstantiateProjectile(index);
		}
	}
	
	public void Fire() {
		StartCoroutine("ReloadInTime");
	}
	
	protected override void SetFireMethod(){
		UseModule = Fire;
	}

	protected void Reload(int i){
		var bp = barrelPoints[i];
		var miss = mCachedObjectPool.GetObject(bp.Trans);
		var missSilo = miss.GetComponent<SiloMissile>();
		missSilo.detonationPoint = mDestinations[i];
		bp.SetLoaded(miss);
		missSilo.InitializeProjectile();
		// Cleared at once, so the barrel no longer holds the missile once it has been initialized.
		bp.loaded = null;
		Singleton.GetAudioCS().PlayPitchedSound(missileSound);
	}

	protected IEnumerator ReloadInTime() {		
		yield return new WaitForSeconds(waitTillOpen);
		siloAnimation.Play(openSilo.name);
		PlaySound();
		yield return new WaitForSeconds(openSilo.length); //Play the open silo animation.
			
		while (true) {
		SetPositions();
			// Starting from 1 with four barrels, the waves send 2, 3, 4, then 4 missiles.
			if (StartRaketenAnz < barrelPoints.Count) {
				StartRaketenAnz++;
			}
			for (int i = 0; i < StartRaketenAnz; i++) {
				Reload(i);
			}
			yield return new WaitForSeconds(FireTime);
		}
	}
 
	void OnDrawGizmos(){
		
	}
}
