/*
 * A turret that tells its owning army about its deactivation before the base deactivation runs.
 * When a GlockenHelfer sits on the same object, its colliders stay off until the container
 * activates, at which point GlockeAuf is called.
 */
using UnityEngine;

public class SoldierTurret : Turret
{
	public IArmyClass armyTurret;
	private GlockenHelfer gh;

	public override void Initialize()
	{
		base.Initialize();
		gh = GetComponent<GlockenHelfer>();
		if(gh != null) {
			gh.ColliderOff();
		}
	}

	public override void ActivateContainer()
	{
		base.ActivateContainer();
		if(gh != null) {
			gh.GlockeAuf();
		}
	}

	public override void DeactivateContainer()
	{
		if (armyTurret != null)
		{
			armyTurret.RemoveTurret(this);
		}
		base.DeactivateContainer();
	}
}
