/*
 * Keeps reusable instances of one prefab as children of this transform. InitPool validates the
 * pool, creates mPoolSize inactive copies and marks four container types as limited. GetObject
 * then hands out the first inactive copy, moved to the target and activated. When none is free, it
 * creates a new copy unless the pool is limited. ValidatePool decides whether filling happens at
 * all, from the player's saved weapon modules or the current level.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Object pool.
/// Manages objects pooled for enemy spawning and item drop.
/// </summary>
public class ObjectPoolAS : MonoBehaviour, IPoolAS
{
    /// <summary>
    /// Identifies the pool; the four container types make it limited in InitPool.
    /// </summary>
    public ObjectPoolCS.PoolType objectPoolType;
    /// <summary>
    /// Level indices in which a pool not tagged Player fills; null or empty means every level.
    /// </summary>
    public int[] level;
    /// <summary>
    /// Values of zero or below are replaced with 10 when the pool fills.
    /// </summary>
    public int mPoolSize;
    /// <summary>
    /// The prefab copied; MissilePool assigns it before calling InitPool.
    /// </summary>
    public GameObject mPoolObject;

    /// <summary>
    /// Every instance created, active or not; it stays null when ValidatePool fails.
    /// </summary>
    private List<GameObject> mObjectPool;
    private Transform mCachedTransform;
    /// <summary>
    /// When true, GetObject never grows the pool and returns null once all copies are active.
    /// </summary>
    private bool isLimited;

    public ObjectPoolCS.PoolType PoolType
    {
        get
        {
            return objectPoolType;
        }
    }

    public GameObject ObjectPreFab
    {
        get
        {
            return mPoolObject;
        }
    }

    /// <summary>
    /// Inits the pool.
    /// </summary>
    public virtual void InitPool()
    {
        // Must be cached before FillPool, because CreateObject parents each copy to it.
        mCachedTransform = transform;
        FillPool();

        if (PoolType == ObjectPoolCS.PoolType.CONTAINER_BLAU || PoolType == ObjectPoolCS.PoolType.CONTAINER_BRAUN || PoolType == ObjectPoolCS.PoolType.KUGELCONTAINER || PoolType == ObjectPoolCS.PoolType.ZYLINDERCONTAINER)
        {
            isLimited = true;
        }
    }

    /// <summary>
    /// Fills the pool.
    /// </summary>
    private void FillPool()
    {
        if (ValidatePool())
        {
            if (mPoolSize <= 0)
                mPoolSize = 10;

            mObjectPool = new List<GameObject>();

            // Each copy is added to mObjectPool by CreateObject and deactivated here until
            // requested.
            for (int i = 0; i < mPoolSize; i++)
            {
                GameObject instance = CreateObject();
                instance.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Creates the object.
    /// </summary>
    /// <returns>The object.</returns>
    private GameObject CreateObject()
    {
        GameObject instance = Instantiate(mPoolObject) as GameObject;
        // Each IInitialize found on the copy is handed to the object controller; Initialize itself
        // is not called here.
        List<IInitialize> inits = new List<IInitialize>(InterfaceController.GetInterfaces<IInitialize>(instance));

        if (inits != null && inits.Count > 0)
        {
            foreach(var init in inits)
            {
                Singleton.GetObjectController().AddObject(init);
            }
        }

        mObjectPool.Add(instance);
        // Copies sit under the pool object, so deactivating the pool also makes every copy
        // inactive in the hierarchy.
        instance.transform.parent = mCachedTransform;
        return instance;
    }

    /// <summary>
    /// Gets an object from the pool.
    /// </summary>
    /// <returns>The object.</returns>
    /// <param name="targetTransform">Target transform.</param>
    public GameObject GetObject(Transform targetTransform)
    {        
        // The first inactive copy in creation order is reused.
        var inactiveObjects = mObjectPool.Where(o => !o.activeInHierarchy);
        GameObject spawnObject = inactiveObjects.FirstOrDefault();

        // Copies added on demand also get Initialize called at once, unlike those made in
        // FillPool.
        if (spawnObject == null && !isLimited)
        {
            spawnObject = CreateObject();
            spawnObject.SetActive(false);
            var inits = new List<IInitialize>(InterfaceController.GetInterfaces<IInitialize>(spawnObject));
            if(inits != null && inits.Count > 0)
            {
                foreach(var init in inits)
                {
                    init.Initialize();
                }
            }
        }

        // spawnObject is null only for an exhausted limited pool, and that null is returned to the
        // caller.
        if (spawnObject != null)
        {
            spawnObject.transform.position = targetTransform.position;
            spawnObject.transform.rotation = targetTransform.rotation;
            spawnObject.SetActive(true);
        }

        return spawnObject;
    }

    /// <summary>
    /// Validates the pool. Checks if Plasma and Missiles are selected by the player.
    /// </summary>
    /// <returns><c>true</c>, if pool was validated, <c>false</c> otherwise.</returns>
    private bool ValidatePool()
    {
        // For a Player-tagged pool, each weapon module in WEAPONSLOT1 disables the pool types of
        // the same weapon, so a matching pool is not filled.
        if (this.gameObject.tag == "Player")
        {
            bool value = true;

            foreach (var moduleXML in Singleton.GetXMLAS().SaveGame.Modules)
            {
                if (moduleXML.ModuleType == ObjectPoolCS.ModuleType.PLASMA && moduleXML.ModuleSlot == Module.ModuleSlot.WEAPONSLOT1)
                {
                    if (PoolType == ObjectPoolCS.PoolType.PLASMA1 || PoolType == ObjectPoolCS.PoolType.PLASMA2 || PoolType == ObjectPoolCS.PoolType.PLASMA3)
                    {
                        value = false;
                    }
                }
                else if (moduleXML.ModuleType == ObjectPoolCS.ModuleType.MISSILE && moduleXML.ModuleSlot == Module.ModuleSlot.WEAPONSLOT1)
                {
                    if (PoolType == ObjectPoolCS.PoolType.MISSILE)
                    {
                        value = false;
                    }
                }
                else if (moduleXML.ModuleType == ObjectPoolCS.ModuleType.SPREADLING && moduleXML.ModuleSlot == Module.ModuleSlot.WEAPONSLOT1)
                {
                    if (PoolType == ObjectPoolCS.PoolType.SPREADLING1 || PoolType == ObjectPoolCS.PoolType.SPREADLING2 || PoolType == ObjectPoolCS.PoolType.SPREADLING3)
                    {
                        value = false;
                    }
                }
                else if (moduleXML.ModuleType == ObjectPoolCS.ModuleType.GATLING && moduleXML.ModuleSlot == Module.ModuleSlot.WEAPONSLOT1)
                {
                    if (PoolType == ObjectPoolCS.PoolType.GATLING1 || PoolType == ObjectPoolCS.PoolType.GATLING2 || PoolType == ObjectPoolCS.PoolType.GATLING3)
                    {
                        value = false;
                    }
                }
                else if (moduleXML.ModuleType == ObjectPoolCS.ModuleType.CLUSTER && moduleXML.ModuleSlot == Module.ModuleSlot.WEAPONSLOT1)
                {
                    if (PoolType == ObjectPoolCS.PoolType.CLUSTERBOMB1 || PoolType == ObjectPoolCS.PoolType.CLUSTERBOMB2 || PoolType == ObjectPoolCS.PoolType.CLUSTERBOMB3)
                    {
                        value = false;
                    }
                }
            }

            return value;
        }
        else
        {
            // Matches the listed indices against Application.loadedLevel; the first match allows
            // filling.
            if (level != null && level.Length > 0)
            {
                for (int i = 0; i < level.Length; i++)
                {
                    if (level[i] == Application.loadedLevel)
                    {
                        return true;
                    }
                }
            }
            else
            {
                return true;
            }
        }

        // Reached only when a level list exists and does not contain the current level.
        return false;
    }
}
