using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Drives one weapon module by timing. Initialize picks the first child WeaponModule, inactive ones
/// included, whose Module_ID equals WeaponModle_ID, and activation schedules single shots or whole
/// salvos according to fireBehaviour. isFiring blocks a second schedule until CancelAll runs, which
/// happens on deactivation, StopFiring and OnDisable.
/// </summary>
public class ModuleController : MonoBehaviour, IObjectComponent, IInitialize {
	public enum FireBehaviour {NONE, SINGLE, LOOP, SINGLESALVE, LOOPSALVE};
	bool isFiring;
	Module module;
	
	public int WeaponModle_ID;
	public float waitTimeBeforeFire;
	public int numberOfProjectiles;
	public float timeBetweenProjectiles;
	public float timeBetweenSalves;
	public ModuleController.FireBehaviour fireBehaviour;
	
	public virtual void Initialize(){
		module = GetComponentsInChildren<WeaponModule>(true).FirstOrDefault(wm => wm.Module_ID == WeaponModle_ID);
	}

	public void ActivateObjectComponent() {
		StartFiring(fireBehaviour);
	}
	public void DeactivateObjectComponent() {
		CancelAll();
	}
	
	public void FireFromAnimation(){
		module.CanUse = true;
		StartFiring(fireBehaviour);
	}
	
	void StartFiring(FireBehaviour fireBehaviour){
		if(!isFiring){
			isFiring = true;
			switch(fireBehaviour){	
				case FireBehaviour.SINGLE:
					Invoke("Fire", waitTimeBeforeFire);
					break;
				case FireBehaviour.LOOP:
					InvokeRepeating("Fire", waitTimeBeforeFire, timeBetweenProjectiles);
					break;
				case FireBehaviour.SINGLESALVE:
					Invoke("LoopFire", waitTimeBeforeFire);
					break;
				case FireBehaviour.LOOPSALVE:
					// The repeat period covers the salvo plus the pause: 5 shots 0.2 seconds apart
					// and a 2 second pause give 3 seconds.
					InvokeRepeating("LoopFire", waitTimeBeforeFire, timeBetweenSalves + (numberOfProjectiles * timeBetweenProjectiles));
					break;
 				// NONE schedules nothing but still sets isFiring.
 				default:
					//do nothing
					break;
			}
		}
	}

	protected virtual void Fire(){
		// Requires that Initialize found a module with the matching id.
		if(module.CanUse){
			module.UseModule();
		}
	}
	
	private void LoopFire(){
		StartCoroutine(Salve());
	}
	
	private IEnumerator Salve(){
		for(var i = 0; i < numberOfProjectiles; i ++){
			// Waits after every shot, the last one included.
			Fire();
			yield return new WaitForSeconds(timeBetweenProjectiles);
		}			
	}
	
	private IEnumerator Reload(){
		yield return new WaitForSeconds(timeBetweenSalves);
	}
	
	public void StopFiring(){
		CancelAll();
	}
	
	private void OnDisable() {
		CancelAll();
	}
	
	void CancelAll(){
		isFiring = false;
		CancelInvoke();
		StopAllCoroutines();
	}
}
