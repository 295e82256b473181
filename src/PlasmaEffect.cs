/*
 * Projectile that bursts into projetileCount pooled projectiles when destroyed, but only after it
 * has become visible and not when destruction comes from leaving view. Burst directions are fixed
 * at Initialize: each slot gets a random unit-sphere point scaled by 360, used as Euler angles, so
 * every burst from this instance repeats the same pattern.
 */
using UnityEngine;

public class PlasmaEffect : WeaponEffect {
	public int projetileCount;
	public ObjectPoolCS.ProjectileType projectileType;

	private IPoolAS objectPool;
	private GameObject projectile;
	private Vector3[] randoms;

	private bool spread;

	public override void Initialize () {
		base.Initialize ();
		objectPool = ObjectPoolCS.GetObjectPool ((ObjectPoolCS.PoolType) projectileType);
		randoms = new Vector3[projetileCount];
		for(int i = 0; i < randoms.Length; i++) {
			randoms[i] = Random.onUnitSphere * 360;
		}



	}

	public override void Destroy(object sender, System.EventArgs args) {
		if(!DestructionFlag && spread) {
			for(int i = 0; i < projetileCount; i++) {
				projectile = (GameObject) objectPool.GetObject (Trans);
				projectile.transform.eulerAngles = randoms[i];
			}
		}
		base.Destroy (sender, args);
	}

	protected override void IsVisible () {
		base.IsVisible ();
		spread = true;
	}
	
	protected override void IsInvisible () {
		spread = false;
		this.Destroy(this, System.EventArgs.Empty);
	}
}
