using UnityEngine;

public class TeslaBall:WeaponEffect{

	private ComponentContainer cc;
	private bool arrived;
	
	public Vector3 Destination{get;set;}

	public override void Initialize ()
	{
		base.Initialize ();
		cc=GetComponent<ComponentContainer>();
	}
	
	public void SetDestination(Vector3 destination)
	{
		Destination=destination;
		arrived=false;
	}
	
	/// <summary>
	/// Steers toward Destination until within 4 units, then stops and activates its container once
	/// per destination.
	/// </summary>
	protected override void Rotate ()
	{
		if(!arrived)
		{
			if(Vector3.Distance(Trans.position,Destination)>4)
			{
				Quaternion gText=Quaternion.LookRotation(Destination-Trans.position);
				
				Trans.rotation=Quaternion.Lerp(Trans.rotation,gText,6*Time.deltaTime);
			}
			else
			{
				CanMove=false;
				arrived=true;
				
				cc.ActivateContainer();
			}
		}
	}
}
