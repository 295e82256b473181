/*
 * Spawns a formation of fighters. FighterType values equal their PoolType counterparts, so the
 * cast picks the same-named pool; for example, HAWK is 11 in both.
 */
using UnityEngine;

public class FormationEvent : MovementEvent {

    public AnimationClip idleClip;
    public bool canFire;

    public ObjectPoolCS.FighterType fighterType;

    public override ObjectPoolCS.PoolType virtualPoolType
    {
        get { return (ObjectPoolCS.PoolType) fighterType; }
    }

    public override void Initialize()
    {
        base.Initialize();
        orderArgs = new OrderArgs(mClip, idleClip, canFire);
    }
}
