/*
 * A player weapon that fires one barrel at a time in rotation, on the t-accumulation timer. Its
 * upgrade sets the interval from freq_Upgrade and refetches the projectile pool.
 */
using UnityEngine;

public class Missile : PlayerModule {
    public float[] dam_Upgrade;
	public float[] freq_Upgrade;
	
	private int nextBarrel;
	
	public override void SetFireMethod() {
		UseModule = new Module.UseModuleDelegate(RealtimeFire);
	}
	
	public void RealtimeFire() {
		if(t >= timeBetweenProjectiles) {
			// With no barrels it warns and returns without resetting t, so the same check repeats
			// on every following call.
			if(barrelPoints.Count == 0) {
				Debug.LogWarning("Keine Barrels an " + gameObject.transform.parent.name + " fuer " + projectileType+" eingestellt!");
				return;
			}
			if(nextBarrel >= barrelPoints.Count)
				nextBarrel = 0;
			
			Shoot(barrelPoints[nextBarrel++]);
			t = 0;
		}
		else {
			t += UpdateController.realTime;
		}
	}
	
	void Shoot(BarrelPoint bp) {
		button.SetHeat(heat);
		mCachedObjectPool.GetObject(bp.Trans);
		PlaySound();
		bp.OneShotMuzzle();
	}

	public override void SetModuleUpgrades(int freq, int dam) {
		timeBetweenProjectiles = freq_Upgrade[freq];
		mCachedObjectPool 	= ObjectPoolCS.GetObjectPool((ObjectPoolCS.PoolType)projectileType);
		
		base.SetModuleUpgrades(freq, dam);
	}
}
