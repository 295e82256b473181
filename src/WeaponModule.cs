/*
 * A Module that fires pooled projectiles from BarrelPoints. Initialize caches the pool for
 * projectileType and installs SyncFire or AsyncFire as UseModule according to barrelUse, and
 * SetBarrels chooses and initializes the barrels. SyncFire shoots from every barrel with one
 * sound, while AsyncFire shoots from one barrel per call in rotation.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class WeaponModule : Module {
	public int 						Module_ID;
	public BarrelUse				barrelUse;
	public FireAndForgetCS.TargetType 				targetType;
	public ObjectPoolCS.ProjectileType 				projectileType;
	public List<BarrelPoint> 		barrelPoints;
	protected IPoolAS 				mCachedObjectPool;
	protected int 					nextBarrel;
	protected int					currentBarrel;
	private GameObject				projectile;
	
	public void SetCanUse(){
		CanUse = true;
	}
	
	public override void Initialize() {
		base.Initialize();
		
		mCachedObjectPool 	= ObjectPoolCS.GetObjectPool((ObjectPoolCS.PoolType)projectileType);
		SetFireMethod();
	}
	
	public virtual void SetBarrels(List<BarrelPoint> bps) {
		// Barrels are filtered from bps only when none are assigned, keeping those whose
		// projectileSlots contain projectileType. Every barrel in the list is then initialized on
		// each call.
		if(barrelPoints == null || barrelPoints.Count == 0) {
			barrelPoints = new List<BarrelPoint>();
			bps.ForEach(delegate(BarrelPoint bp){
				if(bp.projectileSlots.Contains(projectileType))
					barrelPoints.Add(bp);
			});
		}
			
		barrelPoints.ForEach(delegate(BarrelPoint b) {
			b.InitBarrel();
		});
	}

	protected virtual void SetFireMethod(){
		switch(barrelUse) {
			case BarrelUse.ASYNC :
				UseModule = new UseModuleDelegate(AsyncFire);
				break;
			case BarrelUse.SYNC :
				UseModule = new UseModuleDelegate(SyncFire);
				break;
		}
	}

	protected virtual void SyncFire() {
		for(int i = 0; i < barrelPoints.Count; i++) {
			InstantiateProjectile(barrelPoints[i]);
		}
		PlaySound();
	}
	
	protected virtual void AsyncFire() {
		if(barrelPoints.Count == 0) {
			Debug.LogWarning("Keine Barrels an " + gameObject.transform.parent.name + " fuer " + projectileType+" eingestellt!");
			return;
		}
		
		if(nextBarrel >= barrelPoints.Count)
			nextBarrel = 0;
		InstantiateProjectile(barrelPoints[nextBarrel++]);
		
		PlaySound();
	}
	
	protected virtual void InstantiateProjectile(BarrelPoint barrelPoint) {
		projectile = mCachedObjectPool.GetObject(barrelPoint.Trans);
		if(targetType != FireAndForgetCS.TargetType.NONE)
			projectile.transform.LookAt(FireAndForgetCS.GetTarget(Trans, targetType));
		barrelPoint.OneShotMuzzle();	
	}
	
	public enum BarrelUse {SYNC, ASYNC}
}
