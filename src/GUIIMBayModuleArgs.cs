using UnityEngine;

/// <summary>
/// The GUIIMBayModuleArgs class stores a <see cref="ObjectPoolCS.ModuleType"/> module type.
/// </summary>
public class GUIIMBayModuleArgs : GUIEventArgs
{
    /// <summary>
    /// Carries the module type that the bay 2 receivers look up.
    /// </summary>
    public GUIIMBayModuleArgs(ObjectPoolCS.ModuleType moduleType)
    {
        ModuleType = moduleType;
    }
    public ObjectPoolCS.ModuleType ModuleType { get; private set; }
}
