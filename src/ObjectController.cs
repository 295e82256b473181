using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ObjectController handles initialization orders.
/// </summary>
public class ObjectController : MonoBehaviour
{
    /// <summary>
    /// Gets a value indicating if initialized.
    /// </summary>
    public bool initialized { get; private set; }

    /// <summary>
    /// The objects to initialize.
    /// </summary>
    public List<IInitialize> objects = new List<IInitialize>();

    #region Functions (private)

    /// <summary>
    /// Awake is called when the script instance is being loaded
    /// </summary>
    private void Awake()
    {
        // Without a "LevelStructure" object the list stays empty until AddObject is called.
        GameObject gameObject = GameObject.Find("LevelStructure");
        if (gameObject != null)
        {
            var go = InterfaceController.GetInterfaces<IInitialize>(gameObject);
            go.ForEach(o => this.AddObject(o));
        }
    }

    #endregion

    #region Functions (public)

    /// <summary>
    /// Adds the given interface to the list.
    /// </summary>
    /// <param name="container">Interface to add</param>
    public void AddObject(IInitialize container)
    {
        if (this.objects == null)
        {
            this.objects = new List<IInitialize>();
        }
        this.objects.Add(container);
    }

    /// <summary>
    /// Starts the initialization order.
    /// </summary>
    public void InitializeObjects()
    {
        StartCoroutine(this.InitObjects());
    }

    /// <summary>
    /// Initializes all arg objects with Initialize
    /// </summary>
    /// <returns></returns>
    private IEnumerator<object> InitObjects()
    {
        yield return StartCoroutine(this.Init());
        initialized = true;
    }

    #endregion

    /// <summary>
    /// Initializes all objects in iterated order.
    /// </summary>
    private IEnumerator<object> Init()
    {
        // Every Initialize runs in the same frame in list order; the yield only delays setting
        // initialized by one frame.
        this.objects.ForEach(o => o.Initialize());
        yield return null;
    }

}
