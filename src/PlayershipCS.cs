/*
 * Player ship that registers itself as the singleton player, builds its weapon modules from the
 * saved game and plays scripted intro and outro sequences. Initialize fetches armor and effects,
 * then spawns weapons before the base setup so the spawned modules already exist when child
 * components are gathered. CheckForShield runs only after that setup. The ship starts detached
 * from any parent and is later reparented to the camera anchor by AnchorToCamera.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class PlayershipCS : ShipCS {
	public enum PlayerSequence {
		PLAYERFIGHTERINTRO,
		PLAYERFIGHTERDRIFTRIGHT,
		PLAYERFIGHTERDRIFTLEFT,
		PLAYERFIGHTERIDLE,
		PLAYERFIGHTERROTATIONOUTRO,
		PLAYERFIGHTEROUTRO
	}
	public Animation idleAnim;
	public Armor armor {
		get;
		set;
	}
	
	public List<PlayerModule> Modules;
	public DefaultParticleEmitter drive;
	public PlayershipEffects effects;
	public List<MeshRenderer> rends;

	bool blockSquence;
	
	public bool IsAlive {
		get {
			return gameObject.activeInHierarchy;
      }
    }
	public override void Initialize () {
		Singleton.SetPlayershipCS(this);
		Modules = new List<PlayerModule>();
		armor = InterfaceController.GetComponentOnInactiveGameObject<Armor>(gameObject);
		effects = InterfaceController.GetComponentOnInactiveGameObject<PlayershipEffects>(gameObject);
		SetWeapons();
		base.Initialize ();
		armor.CheckForShield();
		Trans.parent = null;
    }

	public override void ActivateContainer () {
		base.ActivateContainer ();
		if(Application.loadedLevel != 11) {
			drive.StartEmitting();
		}
	}

	public override void DeactivateContainer () {
		effects.RemoveMultiplicator();
		base.DeactivateContainer ();
		drive.StopEmitting();
	}

	public void PlaySequence(PlayerSequence seq) {
		// Once the outro is requested, blockSquence stays set and every later request is ignored;
		// the drift and idle values fall through without effect.
		if(!blockSquence) {
			switch (seq) {
			case PlayerSequence.PLAYERFIGHTERINTRO:
				anim.CrossFade("PlayerfighterIntro");
				break;
			case PlayerSequence.PLAYERFIGHTERROTATIONOUTRO:
				idleAnim.Blend("PlayerfighterRotationOutro");
				break;
			case PlayerSequence.PLAYERFIGHTEROUTRO:
				blockSquence = true;
				idleAnim.CrossFade("PlayerfighterOutro");
				break;
			default:
				break;
			}
		}
	}

	public void AnchorToCamera() {
		// After reparenting, the animation is stopped and sampled to fix the pose before the world
		// rotation is reset to identity.
		Trans.parent = Singleton.GetCameraController().AnchorTrans;
		anim.Stop ();
		anim.Sample ();
		Trans.position = Trans.position;
		Trans.rotation = Quaternion.identity;
	}
#region weaponscript
public void WeaponsClear(bool clear) {
	Modules.ForEach(delegate(PlayerModule m) {
		m.CanUse = clear;
	});
	
}

	public void ResetWeapons() {
		// Destroys every spawned module object and any child shield, leaving Modules empty so
		// SetWeapons can rebuild it.
		if(Modules != null && Modules.Count > 0) {
			for(int i = 0; i < Modules.Count; i++) {
				Destroy(Modules[i].gameObject);
			}
			Modules.Clear();
		}
		Shield s = GetComponentInChildren<Shield>();
		if(s != null) {
			Destroy(s.gameObject);
		}
	}

	public void SetWeapons() {
		// Spawns one pooled module for each saved entry with a nonzero slot, parents it under the
		// idle animation's transform and puts it on the ship's layer. Only modules with a
		// PlayerModule join Modules. Outside level index 11, renderers are collected into rends,
		// except shield renderers, which are hidden. Upgrades come from the skill1 and skill2
		// counts.
		Singleton.GetXMLAS ().SaveGame.Modules.ForEach (delegate(ModuleXML m) {
			if(m.ModuleSlot != 0) {
				// The saved module type is cast directly to a pool type.
				GameObject mod = (GameObject) ObjectPoolCS.GetObjectPool ((ObjectPoolCS.PoolType) m.ModuleType).GetObject (transform);
				mod.transform.parent = idleAnim.transform;
				mod.layer = this.gameObject.layer;
				IUpgradeable modScr = InterfaceController.GetInterface<IUpgradeable> (mod);
				modScr.Slot = m.ModuleSlot;
				PlayerModule playerModuleScr = mod.GetComponent<PlayerModule>();
				if(playerModuleScr != null) {
					Modules.Add(playerModuleScr);
				}
				
				List<ModulePoint> lmp = GetComponentsInChildren<ModulePoint>(true).ToList();
				
				lmp.ForEach(delegate (ModulePoint mp) {
					// Adds one model for each module point of the same type that lists any of the
					// module's saved skills.
					if(mp.moduleType == m.ModuleType){
						foreach(Module.ModuleSkill m2 in m.ModuleSkills) {
							if(mp.skills.Contains(m2)) {
								GameObject temp = modScr.GetModel(m);
								temp.transform.position = mp.transform.position;
								temp.transform.rotation = mp.transform.rotation;
								temp.transform.parent = mod.transform;
								break;
							}
						}
					}
				});
				
				if(Application.loadedLevel != 11) {
					if(m.ModuleType != ObjectPoolCS.ModuleType.SHIELD) {
						foreach(MeshRenderer rend in modScr.GetGameObject.GetComponentsInChildren<MeshRenderer>(true)) {
							rends.Add(rend);
						}
					} else {
						foreach(MeshRenderer rend in modScr.GetGameObject.GetComponentsInChildren<MeshRenderer>(true)) {
							rend.enabled = false;
						}
					}
				}
				modScr.ModuleType = m.ModuleType;
				modScr.SetBarrels();
				modScr.SetModuleUpgrades(skill1(m.ModuleSkills), skill2 (m.ModuleSkills));
			}
		});
	}

	/// <summary>
	/// Counts how many of SKILL1 and SKILL3 are present, giving 0 to 2; for example, SKILL1 plus
	/// SKILL2 yields 1 here and 1 from skill2.
	/// </summary>
	int skill1(List<Module.ModuleSkill> lms) {
		int a = 0;
		
		if(lms.Contains (Module.ModuleSkill.SKILL1)) {
			a++;
		}
		if(lms.Contains (Module.ModuleSkill.SKILL3)) {
			a++;
		}
		
		return a;
	}
	
	int skill2(List<Module.ModuleSkill> lms) {
		int a = 0;
		
		if(lms.Contains (Module.ModuleSkill.SKILL2)) {
			a++;
		}
		if(lms.Contains (Module.ModuleSkill.SKILL4)) {
			a++;
		}
		return a;
	}
	#endregion
	
	

	protected override void IsInvisible () {
	}

	/// <summary>
	/// Left empty too: whoever spawns the ship activates it, and coming into view again after a
	/// respawn must not undo the respawn's invulnerability.
	/// </summary>
	protected override void IsVisible () {
	}
}
