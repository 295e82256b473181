/*
 * Ship whose orders set every child module's CanUse to the order's CanFire flag and play the
 * order's clip, followed by a looping idle clip when one is given.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(StatisticSender))]
[RequireComponent(typeof(Armor))]
[RequireComponent(typeof(FireAndForgetTargetAS))]
public class Warship : ShipCS {
	List<Module> modules;
	public override void Initialize () {
		base.Initialize ();
		modules = new List<Module>(GetComponentsInChildren<Module>(true));
	}

	public override void SetOrders(OrderArgs args) {
		for(int i = 0; i < modules.Count; i++) {
			modules[i].CanUse = args.CanFire;
		}
		if(args.IdleClip == null) {
			PlayAnimation(args.Clip);
		} else {
			PlayAnimation(args.Clip, args.IdleClip);
		}
	}
}
