/*
 * Fires a spread of pooled bombs, one per direction rolled at Initialize, and then recharges.
 */
using UnityEngine;
using System.Collections;

public class Cluster : RechargableModule
{
	[SerializeField] private ObjectPoolCS.PoolType objectPoolType;
	[SerializeField] private int mClusterAnzahl;
	[SerializeField] private Vector3[] mDirections;
	
	public override void Initialize()
	{
		mCachedObjectPool = ObjectPoolCS.GetObjectPool(objectPoolType);
		base.Initialize();
		// Directions are rolled only once, so every use fires the same spread.
		mDirections = new Vector3[mClusterAnzahl];
		for (int a = 0; a < mClusterAnzahl; a++) {
			mDirections[a] = UnityEngine.Random.insideUnitSphere;
		}
	}
	
	public override void ResetModule()
	{
	}
	
	protected override IEnumerator UseModule()
	{
		UpdateAchievement(GUIAchievementInfoCS.Achievement.CLUSTER);
		GameObject bomb = null;
		foreach (Vector3 v3 in mDirections) {
			bomb = mCachedObjectPool.GetObject(transform);
			// Looking at a point offset by v3 from this module aims the bomb along v3.
			bomb.transform.LookAt(v3 + Trans.position);
		}
		yield return UpdateController.CoroutineState();
		StartCoroutine(Recharge());
	}
	
	public override void SetModuleUpgrades(int damage, int g)
	{
		// The level shifts the pool type by that many enum steps. Each call adds to the current
		// type, so repeated calls stack.
		objectPoolType = objectPoolType + damage;
		mCachedObjectPool = ObjectPoolCS.GetObjectPool(objectPoolType);
	}
}
