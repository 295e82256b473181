/*
 * Creates one module button for each available saved module of its category, equipped or not. It
 * then asks the table to reposition and raises onInitialized so the bay screen rescans scaleables
 * and colliders.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


/// <summary>
/// The GUIIMBayUpgradeModuleList class is responsible for initializing and updating a <see cref="UITable"/> 
/// table for a given <see cref="UIModule.ModuleType"/> module type.
/// </summary>
public class GUIIMBayUpgradeModuleList : MonoBehaviour, IGUIComponent
{
    public EventHandler onInitialized;
    public Transform mTransform;
    public UITable mTable;
    public Module.ModuleCategory mCategory;
    public GameObject UpgradeModule;
    private List<GUIIMBayModuleButton> mModules;

    public void InitializeGUIComponent()
    {
        mTransform = transform;
        mTable = GetComponent<UITable>();
        mModules = new List<GUIIMBayModuleButton>();
        InitializeList();
    }

    public void UpdateTable()
    {
        if (mTable != null)
        {
            mTable.repositionNow = true;
        }
    }

    private void InitializeList()
    {
        Singleton.GetXMLAS().SaveGame.Modules.ForEach(m =>
        {
            // Unlike the drag-and-drop list, ModuleSlot is not checked, so modules already in a
            // slot also get a button.
            if (m.ModuleCategory == mCategory && m.IsAvailable)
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
        GameObject mUpgradeModule = NGUITools.AddChild(gameObject, UpgradeModule);
        mModules.Add(mUpgradeModule.GetComponent<GUIIMBayModuleButton>());
        // UpdateModule loads the module info and caches the label and icon, so it must come before
        // InitializeGUIComponent and any UpdateModuleData call.
        mUpgradeModule.SendMessage("UpdateModule", moduleType);
        mUpgradeModule.BroadcastMessage("InitializeGUIComponent");
    }
}
