/*
 * Fills a table, for one module category, with a draggable module for each available saved module
 * that sits in no slot, and registers itself in a static list. After creating the modules, it asks
 * the table to reposition and raises onInitialized so the owning screen rescans its children. The
 * static UpdateTables and GetTransform let a dropped module relayout every list and find the home
 * list of its category.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// The DragNDropModuleList class is responsible for initializing and updating a <see cref="UITable"/> 
/// table for a given <see cref="UIModule.ModuleType"/> module type.
/// </summary>
public class DragNDropModuleList : MonoBehaviour, IGUIComponent
{
    public static List<DragNDropModuleList> sModuleLists = new List<DragNDropModuleList>();
    public EventHandler onInitialized;
    public Transform mTransform;
    public UITable mTable;
    public Module.ModuleCategory mCategory;
    public GameObject DragNDropModule;
    private List<DragNDropModule> mModules;

    public void InitializeGUIComponent()
    {
        mTransform = transform;
        mTable = GetComponent<UITable>();
        mModules = new List<DragNDropModule>();
        sModuleLists.Add(this);
        InitializeList();
    }

    public void UpdateTable()
    {
        if (mTable != null)
        {
            // The table repositions on its own later update, not inside this call.
            mTable.repositionNow = true;
        }
    }

    private void InitializeList()
    {
        Singleton.GetXMLAS().SaveGame.Modules.ForEach(m =>
        {
            if (m.ModuleCategory == mCategory && m.IsAvailable
                && m.ModuleSlot == Module.ModuleSlot.NONE)
            {
                InitializeModule(m.ModuleType);
            }
        });
        UpdateTable();

        if (onInitialized != null)
        {
            onInitialized(this, EventArgs.Empty);
        }
    }

    private void InitializeModule(ObjectPoolCS.ModuleType moduleType)
    {
        GameObject mDNDModule = NGUITools.AddChild(gameObject,DragNDropModule);
        mModules.Add(mDNDModule.GetComponent<DragNDropModule>());
        mDNDModule.SendMessage("InitializeDNDModule", moduleType);
        // Must follow InitializeDNDModule, because UpdateParentTransform reads the module info;
        // each call also saves the XML.
        mDNDModule.SendMessage("UpdateParent", mTransform);
        mDNDModule.BroadcastMessage("InitializeGUIComponent");
    }

    public static void UpdateTables()
    {
        sModuleLists.ForEach(ml =>
        {
            ml.UpdateTable();
        });
    }
    public static Transform GetTransform(Module.ModuleCategory category)
    {
        Transform trans = null;
        // The last registered list of the category wins; with none, null is returned.
        sModuleLists.ForEach(ml =>
        {
            if (ml.mCategory == category)
            {
                trans = ml.mTransform;
            }
        });
        return trans;
    }
}
