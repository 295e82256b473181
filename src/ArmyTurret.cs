/*
 * A turret that counts its sibling soldier turrets down. Initialize collects every SoldierTurret
 * under the grandparent and registers itself with each one, so their deactivation calls
 * RemoveTurret. Once the count falls to criticalMass, the id received in StartEventComponent is
 * passed to UnhittableCheck, and only once. When no soldier remains, the destruction id is passed
 * instead, and the colliders switched off after the opening animation are enabled again.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

public class ArmyTurret : Turret, IArmyClass
{
	/// <summary>
	/// Stays -1 until StartEventComponent runs, so the critical-mass branch cannot fire before the
	/// sequence has reached this turret.
	/// </summary>
	private int myID = -1;
	public List<SoldierTurret> turretArmy;
	public int criticalMass;
	private bool started = false;

	public override void Initialize()
	{
		base.Initialize();
		turretArmy = Trans.parent.parent.GetComponentsInChildren<SoldierTurret>().ToList();
		foreach (var a in turretArmy)
		{
			a.armyTurret = this;
		}
	}

	public override void StartEventComponent(int id)
	{
		this.myID = id;
	}

	public void RemoveTurret(SoldierTurret st)
	{
		turretArmy.Remove(st);
		if (turretArmy.Count == 0)
		{
			StartCoroutine(UnhittableCheck(Destruction_ID));
			colliders.ForEach(i => i.enabled = true);
		}
		else if (turretArmy.Count <= criticalMass && myID >= 0 && !started)
		{
			// started limits this to one call while later removals keep the count at or below
			// criticalMass. For example, with criticalMass 2 and five turrets it fires on the
			// third removal, which leaves two.
			StartCoroutine(UnhittableCheck(myID));
			started = true;
		}
	}

	protected override IEnumerator WaitForOpeningAnimation()
	{
		Singleton.GetAudioCS().PlayUnpitchedSound(openingSound);
		anim.Play(openingAnimation.name);
		do
		{
			yield return UpdateController.CoroutineState();
		} while (anim.IsPlaying(openingAnimation.name) && gameObject.activeInHierarchy);

		yield return new WaitForSeconds(0.5f); //just to make sure
		if (gameObject.activeInHierarchy)
		{
			ActivateContainer();
			// The colliders stay off from here until RemoveTurret empties the army.
			colliders.ForEach(i => i.enabled = false);
		}
	}
}
