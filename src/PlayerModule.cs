/*
 * Shared base for upgradeable modules: it exposes slot, category, type and models as properties,
 * collects outlines and barrel points, scales heat by upgrade levels and builds a model from a
 * save entry's skills. Initialize calls SetFireMethod, a hook that subclasses override. Subclasses
 * also override SetModuleUpgrades to read their own upgrade arrays.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public abstract class PlayerModule : Module, IUpgradeable
{
	public List<GameObject> weaponModels;
	public float heat;
	[SerializeField]
	private Module.ModuleCategory category;
	[SerializeField]
	private ObjectPoolCS.ModuleType moduleType;
	public GUIIGHeatButton button;
	public List<BarrelPoint> barrelPoints;
	public ObjectPoolCS.ProjectileType projectileType;
	private ObjectPoolCS.ProjectileType Upgr_Projectile_1;
	private ObjectPoolCS.ProjectileType Upgr_Projectile_2;
	/// <summary>
	/// Pool that subclasses draw spawned objects from.
	/// </summary>
	protected IPoolAS mCachedObjectPool;
	public float t;
	public float timeBetweenProjectiles;
	
	public List<GameObject> WeaponModels {
		get {
			return this.weaponModels;
		}
		set {
			this.weaponModels = value;
		}
	}
	
	public List<Outline> Outline { get; set; }
	
	public Module.ModuleSlot Slot {
		get {
			return this.moduleSlot;
		}
		set {
			this.moduleSlot = value;
		}
	}
	
	public Module.ModuleCategory Category {
		get {
			return this.category;
		}
		set {
			this.category = value;
		}
	}
	
	public GameObject GetGameObject {
		get {
			return gameObject;
		}
	}
	
	public ObjectPoolCS.ModuleType ModuleType {
		get {
			return this.moduleType;
		}
		set {
			this.moduleType = value;
		}
	}
	
	public override void Initialize()
	{
		base.Initialize();
		SetFireMethod();
	}
	
	public virtual void SetFireMethod()
	{
	}
	
	/// <summary>
	/// Outlines start deactivated, and every barrel point is initialized.
	/// </summary>
	public virtual void SetBarrels()
	{
		Outline = new List<Outline>();
		Outline = new List<Outline>(gameObject.GetComponentsInChildren<Outline>(true));
		Outline.ForEach(delegate (Outline o)
		{
			o.DeactivateObjectComponent();
		});
		barrelPoints = new List<BarrelPoint>(gameObject.GetComponentsInChildren<BarrelPoint>(true));
		barrelPoints.ForEach(delegate (BarrelPoint b)
		{
			b.InitBarrel();
		});
	}
	
	public virtual void SetModuleUpgrades(int fail, int barrel)
	{
		// Heat shrinks with the summed levels. The factor is 0.8 at a sum of 0 and drops by 0.0625
		// per level, so levels 2 and 2 give 0.55, and a sum of 13 or more turns heat negative. It
		// multiplies the current heat, so repeated calls compound.
		heat *= (float)(fail + barrel) * -0.0625f + 0.8f;
	}
	
	/// <summary>
	/// The highest skill present wins: SKILL4 picks the model named with 2_A, and so on down to
	/// SKILL0 or no skill, which both pick 0_A. Each call instantiates a new copy, and Single
	/// throws unless exactly one name matches.
	/// </summary>
	public GameObject GetModel(ModuleXML xml)
	{
		if (xml.ModuleSkills.Contains(ModuleSkill.SKILL4)) {
			return Instantiate(weaponModels.Single((GameObject w) => w.name.Contains("2_A"))) as GameObject;
		}
		if (xml.ModuleSkills.Contains(ModuleSkill.SKILL3)) {
			return Instantiate(weaponModels.Single((GameObject w) => w.name.Contains("1_B"))) as GameObject;
		}
		if (xml.ModuleSkills.Contains(ModuleSkill.SKILL2)) {
			return Instantiate(weaponModels.Single((GameObject w) => w.name.Contains("1_A"))) as GameObject;
		}
		if (xml.ModuleSkills.Contains(ModuleSkill.SKILL1)) {
			return Instantiate(weaponModels.Single((GameObject w) => w.name.Contains("0_B"))) as GameObject;
		}
		if (xml.ModuleSkills.Contains(ModuleSkill.SKILL0)) {
			return Instantiate(weaponModels.Single((GameObject w) => w.name.Contains("0_A"))) as GameObject;
		}
		return Instantiate(weaponModels.Single((GameObject w) => w.name.Contains("0_A"))) as GameObject;
	}
}
