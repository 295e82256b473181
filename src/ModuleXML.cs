/*
 * Serializable module record that holds availability, type, slot, category and a skill list. The
 * values come either from a DefaultModule scene component or from explicit arguments. The default
 * save builds one record per DefaultModule.
 */
using System.Collections.Generic;

/// <summary>
/// Module XML contains every neccessary information for a module.
/// </summary>
public class ModuleXML
{		
	/// <summary>
	/// XmlSerializer needs this parameterless constructor to rebuild records when loading.
	/// </summary>
	public ModuleXML ()
	{
	}

	public ModuleXML (DefaultModule module)
	{
		IsAvailable = module.IsAvailable;
		ModuleType = module.ModuleType;
		ModuleSlot = module.ModuleSlot;
		ModuleCategory = module.ModuleCategory;
		// Assigns the list reference, so this record and the DefaultModule share one skill list
		// until either property is replaced.
		ModuleSkills = module.ModuleSkills;
	}

	public ModuleXML (bool isAvailable, ObjectPoolCS.ModuleType moduleType, Module.ModuleSlot moduleSlot, Module.ModuleCategory moduleCategory, List<Module.ModuleSkill> moduleSkills)
	{
		IsAvailable = isAvailable;
		ModuleType = moduleType;
		ModuleSlot = moduleSlot;
		ModuleCategory = moduleCategory;
		ModuleSkills = moduleSkills;
	}

	public bool IsAvailable{ get; set; }
	
	public ObjectPoolCS.ModuleType ModuleType{ get; set; }

	public Module.ModuleSlot ModuleSlot{ get; set; }

	public Module.ModuleCategory ModuleCategory{ get; set; }

	public List<Module.ModuleSkill> ModuleSkills{ get; set;}
}
