/*
 * Holds one module for a slot, restoring it from the save game at start and equipping dropped
 * modules of its category. Every slot registers in a static list that the static highlight methods
 * walk: dragging tints matching slots and outlines matching upgradeables on the player ship, and
 * ResetHighlight undoes both. SwitchModules and RemoveChild keep mCurrentModule matched to the
 * module parented here.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// The DragNDropSlot class is used to attach a module to it.
/// </summary>
public class DragNDropSlot : MonoBehaviour, IGUIComponent
{
    public static List<DragNDropSlot> slots = new List<DragNDropSlot>();
    public EventHandler onInitialized;
    public Module.ModuleSlot moduleSlot;
    public Module.ModuleCategory moduleCategory;
    public GameObject DragNDropModule;
    private Transform mCachedTransform;
    private Transform mCurrentModule;
    private UISprite mUISprite;

    public void InitializeGUIComponent()
    {
        mUISprite = GetComponentInChildren<UISprite>();
        slots.Add(this);
        mCachedTransform = transform;
        // Each available saved module assigned to this slot is created; if several match,
        // mCurrentModule ends on the last.
        Singleton.GetXMLAS().SaveGame.Modules.ForEach(m =>
        {
            if (m.IsAvailable && m.ModuleSlot == moduleSlot)
            {
                InitializeSlot(m.ModuleType);
            }
        });
        mUISprite.color = GUIColors.GetModuleCategoryColor(moduleCategory);

        if (onInitialized != null)
        {
            onInitialized(this, EventArgs.Empty);
        }
    }

    public static void HighlightSlot(Module.ModuleCategory category)
    {
        List<IUpgradeable> mList = InterfaceController.GetInterfaces<IUpgradeable>(
    Singleton.GetPlayershipCS().gameObject);
        mList.FindAll(i => i.Category == category).
            ForEach(ii => ii.Outline.ForEach(o => o.ShowOutline()));

        slots.ForEach(s =>
        {
            if (s.moduleCategory == category)
            {
                s.mUISprite.color = GUIColors.GetModuleCategoryColorHighlighted(s.moduleCategory);
            }
        });
    }
    public static void ResetHighlight()
    {
        // Outlines go off on every upgradeable whatever its category, and every slot gets its
        // normal color back.
        InterfaceController.GetInterfaces<IUpgradeable>(
            Singleton.GetPlayershipCS().gameObject).ForEach(ii => ii.Outline.ForEach(o => o.DeactivateObjectComponent()));

        slots.ForEach(s =>
        {
            s.mUISprite.color = GUIColors.GetModuleCategoryColor(s.moduleCategory);
        });
    }
    public void SwitchModules(Transform module)
    {
        // The occupant is marked NONE and sent home; its UpdateParentTransform sends RemoveChild
        // here, which clears mCurrentModule before the new module takes it.
        if (mCurrentModule != null)
        {
            mCurrentModule.gameObject.GetComponent<DragNDropModule>().IModuleInfoAS.ModuleXML.ModuleSlot = Module.ModuleSlot.NONE;
            mCurrentModule.GetComponent<DragNDropModule>().UpdateParent(DragNDropModuleList.GetTransform(mCurrentModule.gameObject.GetComponent<DragNDropModule>().IModuleInfoAS.ModuleXML.ModuleCategory));
        }
        mCurrentModule = module;
        // Written before UpdateParent, whose SaveXML then stores the new slot;
        // UpdateParentTransform only resets it for a parent named Module_List.
        mCurrentModule.gameObject.GetComponent<DragNDropModule>().IModuleInfoAS.ModuleXML.ModuleSlot = moduleSlot;
        module.GetComponent<DragNDropModule>().UpdateParent(mCachedTransform);
    }

    /// <summary>
    /// Reached through SendMessage from a module leaving this slot.
    /// </summary>
    public void RemoveChild()
    {
        mCurrentModule = null;
    }

    private void InitializeSlot(ObjectPoolCS.ModuleType moduleType)
    {
        GameObject mModule = NGUITools.AddChild(gameObject, DragNDropModule);
        mModule.GetComponent<DragNDropModule>().InitializeDNDModule(moduleType);
        mModule.GetComponent<DragNDropModule>().UpdateParent(mCachedTransform);
        InterfaceController.GetInterfaces<IGUIComponent>(mModule).ForEach(m => m.InitializeGUIComponent());
        mCurrentModule = mModule.transform;
    }
}
