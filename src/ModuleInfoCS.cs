/*
 * Registry of the active ModuleInfoAS components beneath this object. They are initialized
 * together and looked up either by module type or by the slot in each one's saved ModuleXML.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class ModuleInfoCS : MonoBehaviour, IInfo {

	public List<ModuleInfoAS> moduleInfo;

	public void InitializeInfo() {
		moduleInfo = new List<ModuleInfoAS>(GetComponentsInChildren<ModuleInfoAS>());
		moduleInfo.ForEach(mi => mi.InitializeInfo());
	}

	public IModuleInfoAS GetModuleInfo(ObjectPoolCS.ModuleType moduleType) {
		// Returns null when nothing matches; SingleOrDefault throws when more than one entry does.
		ModuleInfoAS returnValue = moduleInfo.SingleOrDefault(mi => mi.ModuleType == moduleType);
		return returnValue;
	}

    public IModuleInfoAS GetModuleInfo(Module.ModuleSlot moduleSlot) {
        ModuleInfoAS returnValue = moduleInfo.SingleOrDefault(mi => mi.ModuleXML.ModuleSlot == moduleSlot);
        return returnValue;
	}
}
