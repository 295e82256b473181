/*
 * Data marker holding a module type and a list of skills.
 */
using UnityEngine;
using System.Collections.Generic;

public class ModulePoint : MonoBehaviour {
	public ObjectPoolCS.ModuleType moduleType;
	public List<Module.ModuleSkill> skills;
}
