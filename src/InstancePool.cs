/*
 * Implements the pool interface without reuse: each GetObject call instantiates a new modulePrefab
 * copy at the target's position and rotation and calls Initialize on every IInitialize that
 * InterfaceController reports for it, while InitPool does nothing.
 */
using UnityEngine;

/// <summary>
/// Instance pool.
/// No pooling.
/// </summary>
public class InstancePool : MonoBehaviour, IPoolAS
{
    public GameObject modulePrefab;
    public ObjectPoolCS.PoolType objectPoolType;

    #region IPoolAS implementation

    public ObjectPoolCS.PoolType PoolType {
        get {
            return objectPoolType;
        }
    }

    public GameObject ObjectPreFab {
        get {
            return modulePrefab;
        }
    }

    public void InitPool(){}

    public GameObject GetObject (Transform targetTransform)
    {
        GameObject instance = Instantiate(modulePrefab, targetTransform.position, targetTransform.rotation) as GameObject;
        var inits = InterfaceController.GetInterfaces<IInitialize>(instance);
        foreach(IInitialize init in inits)
        {
            init.Initialize();
        }

        return instance;
    }

    #endregion
}
