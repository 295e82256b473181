/*
 * Spawns pooled background objects from the pool type set in the inspector, and orders each one
 * with the movement clip only.
 */
using UnityEngine;

public class BackgroundEvent : MovementEvent {

    public ObjectPoolCS.PoolType poolType;

    public override ObjectPoolCS.PoolType virtualPoolType
    {
        get { return poolType; }
    }

    public override void Initialize()
    {
        base.Initialize();
        orderArgs = new OrderArgs(mClip);
    }
}
