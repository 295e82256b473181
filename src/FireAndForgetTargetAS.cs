/*
 * Marks an object as a target for FireAndForgetCS. Activation adds it to the priority list and
 * sets isValidTarget; deactivation only clears the flag.
 */
using UnityEngine;

public class FireAndForgetTargetAS : MonoBehaviour, IObjectComponent, IInitialize {
	
	public bool isValidTarget{get; set;}
	public int Layer{get; private set;}
	
	public Transform Trans {get; private set;}

	public void Initialize(){
		Layer = gameObject.layer;
		Trans = transform;
	}
	
	public void ActivateObjectComponent(){
		FireAndForgetCS.AddObjectToPrioList(this);
		isValidTarget = true;
	}
	
	public void DeactivateObjectComponent(){
		isValidTarget = false;
	}
}
