/*
 * Runs a group of child laser turrets that take turns firing. StartEventComponent starts the cycle
 * and reports finished at once, so the sequence moves on while the lasers keep running. Each round
 * picks a random remaining turret, charges its laser for blinkTime, fires for FireDuration and
 * rests for timeBetweenTowers. Turrets report their own removal through RemoveTurret.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

public class NodController : MonoBehaviour, IInitialize, IArmyClass, IEventComponent
{
	#region IEventComponent implementation

	public event EventHandler onComponentFinished;

	[SerializeField]
	protected int Activation_ID;

	public int ActivationID
	{
		get { return Activation_ID; }
		set { Activation_ID = value; }
	}

	[SerializeField]
	protected int Destruction_ID;

	public int DestructionID
	{
		get { return Destruction_ID; }
		set { Destruction_ID = value; }
	}

	public GameObject Gameobject { get { return gameObject; } }

	#endregion IEventComponent implementation

	/// <summary>
	/// Filled from the children by Initialize, and shrinks as turrets are removed.
	/// </summary>
	public List<SoldierTurret> turretArmy;
	public float blinkTime;
	public float FireDuration;
	public float timeBetweenTowers;

	private NodLaser nodLaser;
	/// <summary>
	/// The object of the laser in use. RemoveTurret checks it to stop a beam that may still be
	/// firing.
	/// </summary>
	private GameObject ndObj;

	#region IArmyClass implementation

	/// <summary>
	/// Any running laser cycle is stopped, with the laser it was firing, and restarted without the
	/// removed turret, so a removed turret is never picked again; with none left the cycle stays
	/// stopped.
	/// </summary>
	public void RemoveTurret(SoldierTurret st)
	{
		turretArmy.Remove(st);
		StopAllCoroutines();
		if (ndObj != null && ndObj.activeInHierarchy)
		{
			nodLaser.StopFire();
		}
		if (turretArmy.Count != 0)
		{
			StartCoroutine(AlternateTurrets());
		}
	}

	#endregion IArmyClass implementation

	#region IInitialize implementation

	public void Initialize()
	{
		turretArmy = GetComponentsInChildren<SoldierTurret>().ToList();
	}

	#endregion IInitialize implementation

	#region IEventComponent implementation

	public virtual void StartEventComponent(int id)
	{
		StartCoroutine(AlternateTurrets());
		if (onComponentFinished != null)
		{
			onComponentFinished(this, EventArgs.Empty);
		}
	}

	#endregion IEventComponent implementation

	private IEnumerator AlternateTurrets()
	{
		yield return UpdateController.CoroutineState();
		// This runs at the start of every cycle, including each restart after a removal, so every
		// remaining turret is registered again and its laser reactivated.
		foreach (SoldierTurret st in turretArmy)
		{
			st.armyTurret = this;
			st.GetComponent<NodLaser>().ActivateObjectComponent();
		}

		yield return UpdateController.CoroutineState();
		// One round takes blinkTime + FireDuration + timeBetweenTowers. For example, 1, 2 and 0.5
		// give a shot every 3.5 seconds, and the same turret can be picked twice in a row.
		while (turretArmy.Count > 0)
		{
			nodLaser = getRandomTurret().GetComponentInChildren<NodLaser>();
			ndObj = nodLaser.gameObject;
			// Each stage checks that the chosen laser is still active, because it may have been
			// switched off during the previous wait.
			if (ndObj.activeInHierarchy)
			{
				nodLaser.blink();
			}

			yield return new WaitForSeconds(blinkTime);
			if (ndObj.activeInHierarchy)
			{
				nodLaser.Fire();
			}

			yield return new WaitForSeconds(FireDuration);
			if (ndObj.activeInHierarchy)
			{
				nodLaser.StopFire();
			}
			yield return new WaitForSeconds(timeBetweenTowers);
		}
	}

	private SoldierTurret getRandomTurret()
	{
		// Integer Random.Range excludes the upper bound, so the index is 0 to Count-1. The calling
		// loop guarantees the list is not empty.
		return turretArmy[UnityEngine.Random.Range(0, turretArmy.Count)];
	}
}
