/*
 * A player weapon that sweeps back and forth across its barrels, sorted by ascending x of each
 * barrel's parent. It fires one barrel per interval on the accumulated-time timer.
 */
using UnityEngine;

public class Spreadling : PlayerModule {
	public float[] freq_Upgrades;
	private int nextBarrel;
	private bool forward;
	
	public void RealtimeFire() {
		if(t >= timeBetweenProjectiles) {
			Fire();
			t = 0;
		}
		else {
			t += UpdateController.realTime;
		}
	}
	
	public override void SetBarrels() {
		base.SetBarrels();
		barrelPoints.Sort((BarrelPoint a, BarrelPoint b) => {return a.transform.parent.position.x.CompareTo(b.transform.parent.position.x);});
	}
	
	public override void SetFireMethod() {
		mCachedObjectPool 	= ObjectPoolCS.GetObjectPool((ObjectPoolCS.PoolType)projectileType);
		UseModule = new Module.UseModuleDelegate(RealtimeFire);
	}
	
	void Fire() {
		// The end barrels fire twice at each turnaround: with three barrels the order is 0, 1, 2,
		// 2, 1, 0, 0, 1.
		if(nextBarrel >= barrelPoints.Count) {
			nextBarrel = barrelPoints.Count-1;
			forward = false;
		} else if(nextBarrel <= 0) {
			nextBarrel = 0;
			forward = true;
		}
		if(forward == true)
			Shoot(barrelPoints[nextBarrel++]);
		else
			Shoot(barrelPoints[nextBarrel--]);
		t = 0;
	}
	
	private void Shoot(BarrelPoint bp) {
		button.SetHeat(heat);
		mCachedObjectPool.GetObject(bp.Trans);
		PlaySound();
		bp.OneShotMuzzle();
	}

	public override void SetModuleUpgrades(int freq, int damage) {
		timeBetweenProjectiles	= freq_Upgrades[freq];
		// The damage level moves projectileType forward, and the pool is refetched for the new
		// type.
		projectileType			+= damage;
		mCachedObjectPool = ObjectPoolCS.GetObjectPool((ObjectPoolCS.PoolType)projectileType);
		
		base.SetModuleUpgrades(freq, damage);
	}
}
