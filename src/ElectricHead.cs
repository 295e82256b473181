/*
 * Enables this object's collider once every TeslaRing under the same parent, other than one on
 * this object, has disconnected. Initialize collects those rings, and each DisconnectRing call
 * removes one.
 */
using UnityEngine;
using System.Collections.Generic;

public class ElectricHead : MonoBehaviour,IInitialize {
	
	public List<TeslaRing> myRings;
	Collider myCol;
	
	#region IInitialize implementation
	
	public void Initialize ()
	{
		myCol=GetComponent<Collider>();
		
		TeslaRing thisRing=GetComponent<TeslaRing>();
		
		TeslaRing[] rings=transform.parent.GetComponentsInChildren<TeslaRing>();
		
		foreach(TeslaRing t in rings)
		{
			if(t!=thisRing)
			{
				myRings.Add(t);
			}
		}
	}
	
	#endregion
	
	public void DisconnectRing(TeslaRing ring)
	{
		myRings.Remove(ring);
		
		if(myRings.Count==0)
		{
			myCol.enabled=true;
		}
	}
}
