/*
 * A player weapon whose delegate adds real time to t on each call. When t reaches
 * timeBetweenProjectiles, it fires every barrel at once and resets t.
 */
using UnityEngine;

public class Gatling : PlayerModule {
	public float failRate;
	public float[] freq_Upgrades;

	public void RealtimeFire() {
		// The call that fires adds no time: with an interval of 0.1 and steps of 0.04, t reads
		// 0.04, 0.08 and 0.12, and the fourth call fires.
		if(t >= timeBetweenProjectiles) {
			Fire();
			t = 0;
		}
		else {
			t += UpdateController.realTime;
		}
	}

	public override void SetFireMethod() {
		UseModule = new Module.UseModuleDelegate(RealtimeFire);
	}

	void Fire() {
		for(int i = 0; i < barrelPoints.Count; i++)
			Shoot(barrelPoints[i]);
	}

	void Shoot(BarrelPoint bp) {
		button.SetHeat(heat);
		mCachedObjectPool.GetObject(bp.Trans);
		PlaySound();
		bp.OneShotMuzzle();
	}

	public override void SetModuleUpgrades(int freq, int barrel) {
		timeBetweenProjectiles = freq_Upgrades[freq];
		projectileType += freq;
		mCachedObjectPool = ObjectPoolCS.GetObjectPool((ObjectPoolCS.PoolType)projectileType);
		
		base.SetModuleUpgrades(freq, barrel);
	}
}
