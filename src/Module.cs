/*
 * Abstract base for ship modules. Initialize caches the transform and audio service, and
 * subclasses assign UseModule as the action a controller calls while CanUse is set. Deactivation
 * cancels every Invoke and coroutine running on this behaviour.
 */
using UnityEngine;

public abstract class Module : MonoBehaviour, IObjectComponent, IInitialize {
	
	public enum ModuleSkill{SKILL0, SKILL1, SKILL2, SKILL3, SKILL4};
	public enum ModuleCategory{WEAPON, RECHARGEABLE, SUPPORT};
	public enum ModuleSlot{NONE, WEAPONSLOT1, WEAPONSLOT2, RECHARGEABLESLOT1, RECHARGEABLESLOT2, SUPPORTSLOT1};
	
	public delegate void  UseModuleDelegate ();
    public UseModuleDelegate UseModule;
	public AudioClip audioClip;
	
	protected IAudioCS iAudio;
	
	public bool CanUse{get; set;}
	public Module.ModuleSlot moduleSlot{get; set;}
	protected Transform Trans {get; set;}
	
	public virtual void Initialize(){
		Trans = transform; //to have no null reference!
		iAudio = Singleton.GetAudioCS();
	}
	
	public virtual void ActivateObjectComponent(){}
	
	public virtual void DeactivateObjectComponent(){
		CancelAll();
	}
	
	protected void PlaySound(){
		// Relies on Initialize having set iAudio.
		iAudio.PlayPitchedSound(audioClip);
	}
	
	protected void CancelAll(){
		CancelInvoke();
		StopAllCoroutines();
	}
}
