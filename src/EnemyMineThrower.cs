/*
 * On activation, loads a pooled mine onto every barrel point, detaching any mine already held.
 * Each AsyncFire releases one mine by sending it StartRotating and unparenting it.
 */
using UnityEngine;

public class EnemyMineThrower : WeaponModule {
	
	public override void ActivateObjectComponent(){
		currentBarrel = 0;
		InitMines();
	}
	
	void InitMines(){
		foreach(BarrelPoint index in barrelPoints){
			if(index.loaded != null){
				index.loaded.transform.parent = null;
				index.loaded = null;
			}	
			var mine = mCachedObjectPool.GetObject(index.Trans);
			index.SetLoaded(mine);
			index.loaded.GetComponent<RotateAS>().activation = DefaultParticleEmitter.Activation.OnTrigger;
		}
	}
	
	protected override void AsyncFire() {
		// The index advances before firing, so with three barrels the order is 1, 2, 0.
		if(currentBarrel < barrelPoints.Count - 1){
			currentBarrel ++;
		}else{
			currentBarrel = 0;
		}
		
		BarrelPoint bp = barrelPoints[currentBarrel];
		bp.loaded.SendMessage("StartRotating", SendMessageOptions.DontRequireReceiver);
		bp.loaded.transform.parent = null;
	}
}
