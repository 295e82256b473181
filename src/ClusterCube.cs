/*
 * Releases a burst of pooled cluster projectiles, each aimed in a random direction, when the
 * container is deactivated while machkaputt is set or its armor still has hitpoints left. The
 * burst fires before the base teardown runs.
 */
using UnityEngine;

public class ClusterCube : WeaponEffect {
	[SerializeField]
	private int mClusterAnzahl;
	public ObjectPoolCS.ProjectileType clusterType;
	private IPoolAS bombPool;
	private Armor myArmor;
    public bool machkaputt;

	public override void Initialize() {
	// The light splitter type draws from the enemy cluster bomb pool. Any other projectile type is
	// cast directly to a pool type, so the two enums must line up.
	if(clusterType == ObjectPoolCS.ProjectileType.CLUSTERSPLITTERLIGHT)
		bombPool = ObjectPoolCS.GetObjectPool (ObjectPoolCS.PoolType.ENEMYCLUSTERBOMB);
	else
		bombPool = ObjectPoolCS.GetObjectPool((ObjectPoolCS.PoolType) clusterType);
		base.Initialize ();
		myArmor = GetComponent<Armor>();
	}

	public override void DeactivateContainer() {
		if(machkaputt || (myArmor != null && myArmor.hitpoints > 0)) {
			Spread ();
		}
		base.DeactivateContainer ();
	}

	void Spread() {
		GameObject ob = null;
		for(int i = 0; i < mClusterAnzahl; i++) {
				ob = (GameObject) bombPool.GetObject (Trans);
				ob.transform.LookAt(Trans.position + Random.insideUnitSphere);
		}
	}
}
