/*
 * Refunds upgrade points for the bought skills of all saved modules, removes those skills,
 * refreshes the player's weapon, raises a reset event for the module last broadcast to it, then
 * saves.
 */
using System.Collections.Generic;
using UnityEngine;

public class GUIIMBay2ResetAllButton : GUIButton
{
    private ObjectPoolCS.ModuleType ModuleType;
    private GUIIMPlayerfighterControl playerControl;

    public override void InitializeGUIComponent()
    {
        base.InitializeGUIComponent();
        // Found once at initialization; OnClick needs it to reapply weapons after skills are
        // removed.
        playerControl = FindObjectOfType(typeof(GUIIMPlayerfighterControl)) as GUIIMPlayerfighterControl;
    }

    public void UpdateModuleData(IModuleInfoAS moduleInfo)
    {
        ModuleType = moduleInfo.ModuleXML.ModuleType;
    }
    protected override void OnClick()
    {
        List<Module.ModuleSkill> removeItems = new List<Module.ModuleSkill>();
        Singleton.GetXMLAS().SaveGame.Modules.ForEach(m =>
        {
            IModuleInfoAS mModuleInfo = Singleton.GetModuleInfo().GetModuleInfo(m.ModuleType);
            foreach (Module.ModuleSkill ms in mModuleInfo.ModuleXML.ModuleSkills)
            {
                // Only skills above SKILL0 count as bought and are refunded.
                if (ms > Module.ModuleSkill.SKILL0)
                {
                    // GetPrice gives the refund for each skill, and the points are added before
                    // the skill is removed.
                    Singleton.GetXMLAS().SaveGame.UpgradePoints += mModuleInfo.GetPrice(ms);
                    removeItems.Add(ms);
                }
            }
            foreach (Module.ModuleSkill ms1 in removeItems)
            {
                mModuleInfo.ModuleXML.ModuleSkills.Remove(ms1);
            }
        });
        playerControl.SetWeapon();
        // ModuleType comes from the last UpdateModuleData broadcast, so the screen redisplays the
        // module that was shown.
        TriggerEvent(new GUIIMBayModuleArgs(ModuleType));
        Singleton.GetXMLAS().SaveXML();
    }
}
