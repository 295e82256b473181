/*
 * Links a collision receiver to the event sequence. The activation id switches the receiver on.
 * The destruction id reports the component finished and then deactivates the object after the
 * current frame. Both ids are checked separately, so if they are equal one call does both.
 */
using System;
using System.Collections;

using UnityEngine;

[RequireComponent(typeof(CollisionReciever))]
public class ClownShield : MonoBehaviour, IInitialize, IEventComponent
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

	private CollisionReciever collisionReciever;

	#region IInitialize implementation

	public void Initialize()
	{
		collisionReciever = GetComponent<CollisionReciever>();
	}

	#endregion IInitialize implementation

	#region IEventComponent implementation

	public void StartEventComponent(int id)
	{
		if (ActivationID == id)
		{
			collisionReciever.ActivateObjectComponent();
		}
		if (DestructionID == id)
		{
			StartCoroutine(QuickFix());
		}
	}

	#endregion IEventComponent implementation

	private IEnumerator QuickFix()
	{
		// Resumes after the current frame has been rendered, so the report and the deactivation
		// come after all of that frame's work. Listeners are notified before the object goes
		// inactive.
		yield return new WaitForEndOfFrame();
		if (onComponentFinished != null)
		{
			onComponentFinished(this, EventArgs.Empty);
		}
		gameObject.SetActive(false);
	}
}
