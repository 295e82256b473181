/*
 * Links a ring to the ElectricHead under the same parent and, when the ring's object component is
 * deactivated, tells that head it has disconnected; activation does nothing.
 */
using UnityEngine;

public class TeslaRing : MonoBehaviour, IObjectComponent, IInitialize{
	
	public Transform Trans;
	public ElectricHead myHead;

	#region IInitialize implementation
	
	public void Initialize ()
	{
		Trans=transform;
		myHead=transform.parent.GetComponentInChildren<ElectricHead>();
	}
	
	#endregion
	
	
	#region IObjectComponent implementation
	
	public void ActivateObjectComponent ()
	{
		
	}
	
	public void DeactivateObjectComponent ()
	{
		if(myHead!=null)
		{
			myHead.DisconnectRing(this);
		}
	}

	#endregion
}
