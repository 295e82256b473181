/*
 * A warship that joins the event sequence. On its activation id it gets orders built from the
 * start and idle clips, and its container is activated one second after the start clip's length.
 * It reports itself finished only when it is deactivated, so a step waiting on it holds until
 * then.
 */
using System;
using System.Collections;

using UnityEngine;

public class EventShip : Warship, IEventComponent
{
	#region IEventComponent implementation

	public event EventHandler onComponentFinished;

	#endregion IEventComponent implementation

	public AnimationClip StartClip;
	public AnimationClip IdleClip;

	public int Activation_ID;

	public int Destruction_ID;

	#region IEventComponent implementation

	public int ActivationID
	{
		get { return Activation_ID; }
		set { Activation_ID = value; }
	}

	public int DestructionID
	{
		get { return Destruction_ID; }
		set { Destruction_ID = value; }
	}

	public GameObject Gameobject { get { return gameObject; } }

	public void StartEventComponent(int id)
	{
		if (id == Activation_ID)
		{
			SetOrders(new OrderArgs(StartClip, IdleClip, true));
			StartCoroutine(starter());
		}
	}

	#endregion IEventComponent implementation

	private IEnumerator starter()
	{
		// For example, a 3 second StartClip activates the container after 4 seconds.
		yield return new WaitForSeconds(StartClip.length + 1);
		ActivateContainer();
	}

	public override void Deactivate(object sender, EventArgs args)
	{
		if (onComponentFinished != null)
		{
			// The report goes out before the base deactivation runs.
			onComponentFinished(this, EventArgs.Empty);
		}
		base.Deactivate(sender, args);
	}
}
