using UnityEngine;
using System.Collections;

/// <summary>
/// The DragNDropModule class is used to move the module from one DragNDropModuleList to another.
/// </summary>
public class DragNDropModule : MonoBehaviour
{
    public IModuleInfoAS IModuleInfoAS { get; private set; }
    public AudioClip audioClip;
    public UISprite mBackground;
    public static bool isDragging = false;
    private GUIButtonIcon mGUIButtonIcon;
    private Transform mCachedTransform;
    private Transform mCachedParent;
    private UILabel mUILabel;
    GUIIMPlayerfighterControl playerControl; 

    /// <summary>
    /// Called once per instance before any drag; it caches the label, icon and module info that
    /// Drop and the Process methods read later.
    /// </summary>
    public void InitializeDNDModule(ObjectPoolCS.ModuleType moduleType)
    {
        playerControl = FindObjectOfType(typeof(GUIIMPlayerfighterControl)) as GUIIMPlayerfighterControl;
        mUILabel = GetComponentInChildren<UILabel>();
        mCachedTransform = transform;
        mGUIButtonIcon = GetComponentInChildren<GUIButtonIcon>();
        IModuleInfoAS = Singleton.GetModuleInfo().GetModuleInfo(moduleType);
        mUILabel.text = IModuleInfoAS.ModuleName;
        mGUIButtonIcon.Sprite.spriteName = IModuleInfoAS.ModuleTexture;
        mBackground.color = GUIColors.GetModuleCategoryColor(IModuleInfoAS.ModuleXML.ModuleCategory);
        // The name starts with the category number, so objects sort by category first and then by
        // module type inside a table.
        gameObject.name = ((int)IModuleInfoAS.ModuleXML.ModuleCategory)
            + moduleType.ToString();
    }

    /// <summary>
    /// Updates the Parent to the new transform.
    /// </summary>
    /// <param name="parent">The new parent of this slot.</param>
    public void UpdateParent(Transform parent)
    {
        UpdateParentTransform(parent);
    }
    /// <summary>
    /// Sets the current transform to it's parent.
    /// </summary>
    public void UpdateParent()
    {
        // Returns the module list of this module's own category, or null if no list of that
        // category has registered in sModuleLists yet.
        Transform parent = DragNDropModuleList.GetTransform(IModuleInfoAS.ModuleXML.ModuleCategory);
        UpdateParentTransform(parent);
    }
    /// <summary>
    /// Updates the parent on drop.
    /// </summary>
    /// <param name="parent">The new parent transform.</param>
    public void UpdateParentTransform(Transform parent)
    {
        // The old parent is told to clear its reference first, so a slot that is left behind no
        // longer claims this module.
        if (mCachedParent)
        {
            mCachedParent.SendMessage("RemoveChild", SendMessageOptions.DontRequireReceiver);
        }
        // Only a parent named exactly "Module_List" unequips the module; dropping it onto a slot
        // leaves the slot to set ModuleSlot.
        if (parent.gameObject.name.CompareTo("Module_List") == 0)
        {
            IModuleInfoAS.ModuleXML.ModuleSlot = Module.ModuleSlot.NONE;
        }
        mCachedTransform.parent = mCachedParent = parent;
        mCachedTransform.position = mCachedParent.position;
        // The save is written on every reparent, including the reparents done during
        // initialisation.
        Singleton.GetXMLAS().SaveXML();
    }
    /// <summary>
    /// Drop module.
    /// </summary>
    private void Drop()
    {
        // The collider of the object under the pointer at release decides the target; releasing
        // over nothing, or over anything but a module, slot or list, sends the module back to its
        // category list.
        UICamera.MouseOrTouch mMouseOrTouch = UICamera.currentTouch;
        if (mMouseOrTouch.current != null)
        {
            Collider collider = mMouseOrTouch.current.GetComponent<Collider>();
            DragNDropModule mDragNDropModule = collider != null ? collider.gameObject.GetComponent<DragNDropModule>() : null;
            DragNDropSlot mDragNDropSlot = collider != null ? collider.gameObject.GetComponent<DragNDropSlot>() : null;
            DragNDropModuleList mDragNDropModuleList = collider != null ? collider.gameObject.GetComponent<DragNDropModuleList>() : null;

            if (mDragNDropModule != null)
            {
                ProcessDNDModule(mDragNDropModule);
            }
            else if (mDragNDropSlot != null)
            {
                ProcessDNDSlot(mDragNDropSlot);
            }
            else if (mDragNDropModuleList != null)
            {
                ProcessDNDModuleList(mDragNDropModuleList);
            }
            else
            {
                UpdateParent();
            }
        }
        else
        {
            UpdateParent();
        }
        // Tables are repositioned after every drop, because a module may have left or entered any
        // list.
        DragNDropModuleList.UpdateTables();
        StartCoroutine(Reset());
    }
    /// <summary>
    /// Highlights and the weapon refresh are delayed 0.2 seconds so they run after the drop has
    /// settled.
    /// </summary>
    IEnumerator Reset()
    {
        yield return new WaitForSeconds(0.2f);
        DragNDropSlot.ResetHighlight();
        playerControl.SetWeapon();
    }
    private void ProcessDNDModule(DragNDropModule dndm)
    {
        // Dropping onto another module acts on that module's container, so the module can swap
        // into a slot of the same category; a slot of another category sends it to its list.
        DragNDropSlot mDNDSlot = dndm.mCachedParent.GetComponent<DragNDropSlot>();
        DragNDropModuleList mDNDModuleList = dndm.mCachedParent.GetComponent<DragNDropModuleList>();
        if (mDNDSlot != null && mDNDSlot.moduleCategory == IModuleInfoAS.ModuleXML.ModuleCategory)
        {
            mDNDSlot.SwitchModules(mCachedTransform);
            Singleton.GetAudioCS().PlayUnpitchedSound(audioClip);
        }
        else if (mDNDModuleList != null)
        {
            ProcessDNDModuleList(mDNDModuleList);
        }
        else
        {
            UpdateParent();
        }
    }
    private void ProcessDNDSlot(DragNDropSlot dnds)
    {
        if (IModuleInfoAS.ModuleXML.ModuleCategory == dnds.moduleCategory)
        {
            dnds.SwitchModules(mCachedTransform);
            Singleton.GetAudioCS().PlayUnpitchedSound(audioClip);
        }
        else
        {
            UpdateParent();
        }
    }
    private void ProcessDNDModuleList(DragNDropModuleList dndml)
    {
        UpdateParent();
    }

    /// <summary>
    /// Colliders are off while pressed so the pointer hits the target under the dragged module
    /// instead of the module itself.
    /// </summary>
    private void OnPress(bool isPressed)
    {
        // isDragging is set on both press and release and is cleared only on release.
        isDragging = true;
        DragNDropSlot.HighlightSlot(IModuleInfoAS.ModuleXML.ModuleCategory);
        Collider col = collider as Collider;
        if (col != null)
        {
            col.enabled = !isPressed;
        }
        if (!isPressed)
        {
            isDragging = false;
            Drop();
        }
    }
}
