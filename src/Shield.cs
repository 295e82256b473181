/*
 * A shield module built on Hitpoint. Activation refills hitpoints and starts Recharge, which
 * passes real time times mRechargeRate to SetHitpoints on each step and stops when the object is
 * disabled. AbsorbDamage takes hits on the shield first and sends any excess to armor. Upgrade
 * levels index the max-hitpoint and recharge-rate arrays, and GetModel picks the model for the
 * highest skill present.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
public class Shield : Hitpoint, IUpgradeable {
	public List<GameObject> weaponModels;
	[SerializeField] private Module.ModuleCategory category;
	[SerializeField] private ObjectPoolCS.ModuleType moduleType;
	
	[SerializeField] private float mRechargeRate;
	[SerializeField] private float[] mRechargeRateUpgrades;
	public float[] MaxHitpointsUpgrades;
	public Armor armor;
	
	public List<GameObject> WeaponModels {
		get { return weaponModels; }
		set { weaponModels = value; }
	}
	
	public List<Outline> Outline {
		get;
		set;
	}
	
	public Module.ModuleSlot Slot {
		get { return moduleSlot; }
		set { moduleSlot = value; }
	}
	
	public GameObject GetGameObject {
		get { return gameObject; }
	}
	
	public Module.ModuleCategory Category {
		get { return category; }
		set { category = value; }
	}

	public ObjectPoolCS.ModuleType ModuleType {
		get { return moduleType; }
		set { moduleType = value; }
	}
	
	public void SetBarrels() {
		Outline = new List<Outline>(GetComponentsInChildren<Outline>(true));
	}
	
	public override void ActivateObjectComponent() {
		hitpoints = maxHitpoints;
		// The coroutine is started by name so that OnDisable can stop it by the same name.
		StartCoroutine("Recharge");
	}
	
	void OnDisable() {
		StopCoroutine("Recharge");
	}
	
	public void AbsorbDamage(float damage) {
		UpdateBar();
		// Damage equal to or above the remaining hitpoints empties the shield and sends the rest
		// to armor: 30 hitpoints against 50 damage gives a difference of -20, so armor takes 20.
		if(hitpoints > damage)
			hitpoints = hitpoints - damage;
		else {
			float difference = hitpoints - damage;
			hitpoints = 0;
			armor.ApplyDamage(difference*-1);
		}
	}

	IEnumerator Recharge() {
		while(true) {
			SetHitpoints(UpdateController.realTime*mRechargeRate);
			yield return UpdateController.CoroutineState();
		}
	}
	
	public void SetModuleUpgrades(int fireInt, int barrel) {
		maxHitpoints 	= MaxHitpointsUpgrades[fireInt];
		hitpoints		= maxHitpoints;
		mRechargeRate	= mRechargeRateUpgrades[barrel];
	}

	public GameObject GetModel(ModuleXML xml) {
		// Skills are checked from SKILL4 down, so the highest one present decides; Single throws
		// unless exactly one model name contains the code.
		if(xml.ModuleSkills.Contains(Module.ModuleSkill.SKILL4))
			return Instantiate(weaponModels.Single(w => w.name.Contains("2_A"))) as GameObject;
		if(xml.ModuleSkills.Contains(Module.ModuleSkill.SKILL3))
			return Instantiate(weaponModels.Single(w => w.name.Contains("1_B"))) 	as GameObject;
		if(xml.ModuleSkills.Contains(Module.ModuleSkill.SKILL2))
			return Instantiate(weaponModels.Single(w => w.name.Contains("1_A")))	as GameObject;
		if(xml.ModuleSkills.Contains(Module.ModuleSkill.SKILL1))
			return Instantiate(weaponModels.Single(w => w.name.Contains("0_B")))	as GameObject;
		if(xml.ModuleSkills.Contains(Module.ModuleSkill.SKILL0))
			return Instantiate(weaponModels.Single(w => w.name.Contains("0_A")))	as GameObject;
		
		return Instantiate(weaponModels.Single(w => w.name.Contains("0_A")))		as GameObject;
	}
}
