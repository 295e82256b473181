/*
 * Places random cargo from a set of object pools at this slot; Initialize resolves the pools once
 * and FillContainerSlot swaps the cargo on each refill.
 */
using UnityEngine;
using System.Collections.Generic;

public class ContainerSlot:MonoBehaviour, IInitialize 
{
	public List<ObjectPoolCS.ContainerType> civilObjectPoolType;
	
	private List<IPoolAS> mCachedCivilObjectPool;
	private Transform mCachedTransform;
	
	private GameObject cargoObject;
	
	public void Initialize()
	{
		mCachedTransform = transform;
		FillPools();
	}
	
	private void FillPools()
	{
		mCachedCivilObjectPool = new List<IPoolAS>();
		// Each listed container type is cast to a pool type and resolved to its pool, in list
		// order.
		civilObjectPoolType.ForEach(cpt => mCachedCivilObjectPool.Add(ObjectPoolCS.GetObjectPool((ObjectPoolCS.PoolType)cpt)));
	}
		
	public void FillContainerSlot()
	{
		if(cargoObject != null)
		{	
			cargoObject.transform.parent = null;
			cargoObject.SetActive(false);
		}
		
		float i = Random.Range(0f, 1f);
		// A roll over 0 to 1 passes this about 75% of the time, so roughly one refill in four
		// leaves the slot empty.
		if(i >= 0.25f && (mCachedCivilObjectPool != null))
		{	
			int rand = Random.Range(0, mCachedCivilObjectPool.Count);
			cargoObject = mCachedCivilObjectPool[rand].GetObject(mCachedTransform);
			if(cargoObject != null)
			{
				cargoObject.transform.parent = mCachedTransform;
			}
		}
	}
}
