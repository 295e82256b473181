/*
 * On its activation id, starts the linked AllyEvent and reports itself finished at once. The
 * sequence can then move on while the allies launch on their own random timers.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class Clause_Cube : MonoBehaviour, IEventComponent
{
	public List<SoldierTurret> turretArmy;
	public AllyEvent AllyContainer;
	private int index = 0;
	private EventController evco;

	private bool started = false;

	#region IEventComponent implementation


	[SerializeField]
	private int Activation_ID;

	public int ActivationID
	{
		get { return Activation_ID; }
		set { Activation_ID = value; }
	}

	[SerializeField]
	private int Destruction_ID;

	public int DestructionID
	{
		get { return Destruction_ID; }
		set { Destruction_ID = value; }
	}

	private Animation intro;

	public GameObject Gameobject { get { return gameObject; } }

	public event EventHandler onComponentFinished;

	#endregion IEventComponent implementation

	public void StartEventComponent(int id)
	{
		// Both steps are skipped when nothing is subscribed to onComponentFinished, so the allies
		// only start once a controller listens.
		if (id == Activation_ID && onComponentFinished != null)
		{
			AllyContainer.StartEventComponent();
			onComponentFinished(this, EventArgs.Empty);
		}
	}
}
