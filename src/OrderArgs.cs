/*
 * Carries the orders a spawned object receives through SetOrders: the movement clip, an optional
 * idle clip and whether it may fire. The one-clip constructor leaves IdleClip null and CanFire
 * false.
 */
using UnityEngine;
using System;

public class OrderArgs : EventArgs {

    public AnimationClip Clip { get; private set;}
    public AnimationClip IdleClip { get; private set;}
    public bool CanFire { get; private set;}

    public OrderArgs(AnimationClip clip) 
    {
        Clip = clip;
    }

    public OrderArgs(AnimationClip clip, AnimationClip idleClip, bool canFire)
    {
        Clip = clip;
        IdleClip = idleClip;
        CanFire = canFire;
    }
}
