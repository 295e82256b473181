/*
 * Keeps particle emitters as children: InitPool readies each PoolParticle, and GetObject hands out
 * one of them at random.
 */
using UnityEngine;
using System.Collections.Generic;

public class ParticlePoolAS : MonoBehaviour, IPoolAS {

	public ObjectPoolCS.ParticleType particlePoolType;
    private List<PoolParticle> mParticleSystems;

    public ObjectPoolCS.PoolType PoolType
    {
        get { return (ObjectPoolCS.PoolType)particlePoolType; }
    }

    public GameObject ObjectPreFab {
        get { return null; }
    }

    public void InitPool()
    {
        mParticleSystems = new List<PoolParticle>(GetComponentsInChildren<PoolParticle>());
        mParticleSystems.ForEach(pp => pp.InitializePoolParticle());
    }

    public GameObject GetObject(Transform targetTransform) 
    {
        // The target transform is ignored, and emitters are handed out without being taken from
        // the list. At least one PoolParticle child is needed, since Random.Range(0, 0) returns 0
        // and indexing an empty list throws.
        PoolParticle pp = mParticleSystems[Random.Range(0, mParticleSystems.Count)];
        return pp.gameObject;
    }
}
