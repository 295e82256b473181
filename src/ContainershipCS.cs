/*
 * Ship that, on each order, enables one randomly chosen child container set and then plays the
 * order's clip; with no sets only the clip plays.
 */
using UnityEngine;

public class ContainershipCS : ShipCS {
	public ContainerSet[] sets;

	public override void Initialize () {
		base.Initialize ();
		sets = GetComponentsInChildren<ContainerSet>(true);
	}

	public override void SetOrders(OrderArgs args) {
		SetContainer();
		PlayAnimation(args.Clip);
	}

	void SetContainer() {
		if(sets.Length > 0) {
			int r = Random.Range(0, sets.Length);
			sets[r].SetContainer();
		}
	}

}
