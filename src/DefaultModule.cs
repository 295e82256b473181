using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Default module acts as container for the XML files!
/// </summary>
public class DefaultModule : MonoBehaviour
{
    /// <summary>
    /// Scene-side defaults copied into a ModuleXML when a fresh save game is built.
    /// </summary>
    public bool IsAvailable;
    public ObjectPoolCS.ModuleType ModuleType;
    public Module.ModuleSlot ModuleSlot;
    public Module.ModuleCategory ModuleCategory;
    public List<Module.ModuleSkill> ModuleSkills;
}
