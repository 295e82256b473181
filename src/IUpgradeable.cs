/*
 * Contract for upgradeable objects: outlines, weapon models, slot, category and module type, plus
 * SetBarrels, SetModuleUpgrades taking two ints, and a model lookup from a ModuleXML.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Target game object for CachedLookup!
/// </summary>
public interface IUpgradeable {
	List<Outline> Outline{get;set;}
	List<GameObject> WeaponModels{get;set;}
	Module.ModuleSlot Slot	{get;set;}
	Module.ModuleCategory Category{get;set;}
	ObjectPoolCS.ModuleType ModuleType{get;set;}
	GameObject GetGameObject{get;}
	void SetBarrels();
	void SetModuleUpgrades(int f, int g);
	GameObject GetModel(ModuleXML xml);
}
