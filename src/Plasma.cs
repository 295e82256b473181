/*
 * A player weapon that cycles through its barrels, one shot per interval, on the accumulated-time
 * timer. Its upgrade moves projectileType forward by the damage level and refetches the pool,
 * leaving the interval unchanged.
 */
using UnityEngine;

public class Plasma : PlayerModule {
	private int nextBarrel;
	
	public override void SetFireMethod() {
		UseModule = new Module.UseModuleDelegate(RealtimeFire);
	}
	
		public void RealtimeFire() {
		if(t >= timeBetweenProjectiles) {
			// Wraps back to the first barrel: with three barrels the order is 0, 1, 2, 0.
			if(nextBarrel >= barrelPoints.Count)
				nextBarrel = 0;
			Shoot(barrelPoints[nextBarrel++]);
			t = 0;
		}
		else {
			t += UpdateController.realTime;
		}
	}
	
	void Shoot(BarrelPoint barrelPoint) {
		button.SetHeat(heat);
		mCachedObjectPool.GetObject(barrelPoint.Trans);
		PlaySound();
		barrelPoint.OneShotMuzzle();
	}

	public override void SetModuleUpgrades(int damage, int cloud) {
		projectileType 		+= damage;
		mCachedObjectPool 	= ObjectPoolCS.GetObjectPool((ObjectPoolCS.PoolType)projectileType);
		
		base.SetModuleUpgrades(damage, cloud);
	}
}
