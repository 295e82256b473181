/*
 * Runs a CameraEvent as a step of the sequence. Any id starts the coroutine, but only the
 * activation id starts the camera move. With dontWaitForMe the component reports finished
 * immediately; otherwise it reports after the coroutine, waiting for movingFinished only when its
 * activation and destruction ids are equal.
 */
using System;
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(CameraEvent))]
public class EventCamera : MonoBehaviour, IInitialize, IEventComponent
{
	#region IEventComponent implementation

	public event EventHandler onComponentFinished;

	public GameObject Gameobject { get { return gameObject; } }

	#endregion IEventComponent implementation

	private CameraEvent cameraEvent;

	public bool dontWaitForMe;

	#region IInitialize implementation

	public void Initialize()
	{
		cameraEvent = GetComponent<CameraEvent>();
	}

	#endregion IInitialize implementation

	#region IEventComponent implementation

	public void StartEventComponent(int id)
	{
		StartCoroutine(StartComponent(id));
	}

	[SerializeField]
	private int Activation_ID;

	[SerializeField]
	private int Destruction_ID;

	private IEnumerator StartComponent(int id)
	{
		if (dontWaitForMe)
		{
			// This report comes before the camera move even starts, so the controller can advance
			// while the camera travels.
			onComponentFinished(this, EventArgs.Empty);
		}
		if (id == Activation_ID)
		{
			cameraEvent.StartEvent();
		}
		// With equal ids the controller waits for this component's report, so holding here until
		// the camera stops delays the next step. With different ids the report is sent without
		// waiting.
		if (Activation_ID == Destruction_ID)
		{
			do
			{
				yield return UpdateController.CoroutineState();
			} while (!cameraEvent.movingFinished);
		}
		if (!dontWaitForMe)
		{
			onComponentFinished(this, EventArgs.Empty);
		}
	}

	#endregion IEventComponent implementation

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

	#endregion IEventComponent implementation

	private void OnDrawGizmos()
	{
		Gizmos.color = Color.blue;
		Gizmos.DrawSphere(transform.position, 3f);
	}
}
