/*
 * Launches an object in a straight line. It is registered for updates in Initialize and stays
 * still until StartEvent turns it toward target, plays its sound and lets it move forward at 35
 * units per second. The heading is fixed at that moment, so later movement of target is not
 * followed.
 */
using UnityEngine;

public class GrossRakete : MonoBehaviour, IInitialize, IUpdate, IEvent
{
	#region IEvent implementation

	public bool TriggerFlag {
		get;
		protected set;
	}

	#endregion IEvent implementation
	public Transform target;
	public AudioClip Sound;
	private Transform Trans;
	private bool canMove;

	#region IInitialize implementation

	public void Initialize()
	{
		Trans = transform;
		AddObj();
	}

	#endregion IInitialize implementation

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
		if (canMove)
		{
			// Translate works in local space by default, so the object moves along the forward
			// axis that LookAt set.
			Trans.Translate(Vector3.forward * Time.deltaTime * 35);
		}
	}
	#endregion IUpdate implementation


	#region IEvent implementation

	public void StartEvent()
	{
		Trans.LookAt(target);
		canMove = true;
		// TriggerFlag marks that the event has fired, and nothing in this class resets it.
		TriggerFlag = true;
		Singleton.GetAudioCS().PlayUnpitchedSound(Sound);
	}
	#endregion IEvent implementation

	private void OnDrawGizmos()
	{
		Gizmos.color = Color.magenta;
		if (target != null)
		{
			Gizmos.DrawLine(transform.position, target.position);
		}
	}
}
