/*
 * Spawns freighters; casting freigtherType gives the same-named pool, FRACHTER 24 or SPACETRUCK
 * 26, and the orders carry only the movement clip.
 */
using UnityEngine;

public class FreighterEvent : MovementEvent {

    public ObjectPoolCS.FreighterType freigtherType;

    public override ObjectPoolCS.PoolType virtualPoolType {
        get { return (ObjectPoolCS.PoolType)freigtherType; }
    }

    public override void Initialize()
    {
        base.Initialize();
        orderArgs = new OrderArgs(mClip);
    }
}
