using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Defines the InterfaceController class.
/// Every game object has an interface...if it doesn't they are really bad geeks!
/// </summary>
public class InterfaceController : MonoBehaviour
{
    #region Functions (static)

    /// <summary>
    /// Method for debugging how many interface extended components you really have.
    /// </summary>
    public static void HasInterface<T>(GameObject go) where T : class
    {
        // Lists all components of the object and its children, not only those implementing T; T is
        // unused.
        var list = go.GetComponentsInChildren<Component>().ToList();
        
        Debug.LogWarning(go.name + " components: " + list.Count);
    }

    /// <summary>
    /// Returns the interface component with the matching component reference on the arg gameobject.
    /// </summary>
    public static T GetInterface<T>(GameObject go) where T : class
    {
        // Passing true includes inactive children, so objects on disabled game objects are found
        // too.
        return go.GetComponentsInChildren<Component>(true).OfType<T>().ToList().FirstOrDefault();
    }

    /// <summary>
    /// Returns a list of interface components with the matching component references on the arg gameobject.
    /// </summary>
    public static List<T> GetInterfaces<T>(GameObject go) where T : class
    {
        return go.GetComponentsInChildren<Component>(true).OfType<T>().ToList();
    }

    /// <summary>
    /// Returns a list of components which have the employed monobehaviors.
    /// </summary>
    public static List<T> GetDerivedComponent<T>(GameObject go)
    {
        return go.GetComponentsInChildren<Component>(true).OfType<T>().ToList();
    }

    /// <summary>
    /// Returns components on inactive game objects
    /// </summary>
    public static T GetComponentOnInactiveGameObject<T>(GameObject go) where T: class
    {
        return GetInterface<T>(go);
    }

    #endregion
}
