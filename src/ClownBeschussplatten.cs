/*
 * When any id reaches it, starts spinning its own transform around the vertical axis at 25 degrees
 * per second. It reports itself finished straight away, so the spin continues alongside later
 * steps of the sequence.
 */
using System;
using UnityEngine;

public class ClownBeschussplatten : MonoBehaviour, IUpdate, IEventComponent
{
	#region IEventComponent implementation

	public event EventHandler onComponentFinished;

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

	public GameObject Gameobject { get { return gameObject; } }

	#endregion IEventComponent implementation
	private Transform Trans;
	#region IUpdate implementation

	public bool IsActive()
	{
		return gameObject.activeInHierarchy;
	}

	public void AddObj()
	{
		UpdateController.AddToUpdate(this);
	}
	public void UpdateObj()
	{
		// Scaling by frame time keeps the speed independent of frame rate. Trans is set only in
		// StartEventComponent, so updates rely on that call having come first.
		Trans.Rotate(Vector3.up * Time.deltaTime * 25);
	}

	#endregion IUpdate implementation

	#region IEventComponent implementation

	public void StartEventComponent(int id)
	{
		// Trans must be cached before AddObj registers this object for updates.
		Trans = transform;
		AddObj();
		if (onComponentFinished != null)
		{
			onComponentFinished(this, EventArgs.Empty);
		}
	}

	#endregion IEventComponent implementation
}
