/*
 * Upgrade-bay button for one skill of a module. UpdateModuleData binds it to a module's info, sets
 * the icon, and greys it out when the skill is locked or cannot be bought. OnClick buys a locked
 * skill or refunds an owned one. It then refreshes the fighter weapon, raises a bay event with the
 * module type and saves.
 */
using UnityEngine;
using System.Collections.Generic;
public class GUIIMBayModuleSkillButton : GUIButton {
    [SerializeField]
    private Module.ModuleSkill mModuleSkill;
    public GUIButtonIcon mIcon;
    public GUISprite bg;
    public GUISprite coin;
    public AudioClip upgrade;
    private IModuleInfoAS mInfo;
    private IXMLAS iXMLAS;
    private GUIIMPlayerfighterControl playerControl;

    public override void InitializeGUIComponent() {
		playerControl = FindObjectOfType(typeof(GUIIMPlayerfighterControl)) as GUIIMPlayerfighterControl;
		mIcon = GetComponentInChildren<GUIButtonIcon>();
        iXMLAS = Singleton.GetXMLAS();
    }

    public void UpdateModuleData(IModuleInfoAS moduleInfo) {
        this.mInfo = moduleInfo;
        mIcon.Sprite.spriteName = moduleInfo.GetSkillTexture(mModuleSkill);
        if(!moduleInfo.SkillUnlocked(mModuleSkill)) {
            mIcon.Sprite.alpha = 0.25f;
            coin.Sprite.alpha = 0.25f;
            bg.Sprite.color = Color.grey;
        }
        else {
            mIcon.Sprite.alpha = 1.0f;
            coin.Sprite.alpha = 1.0f;
            bg.Sprite.color = GUIColors.GetModuleCategoryColor(moduleInfo.ModuleXML.ModuleCategory);
        }

        // && binds tighter than ||. The button is disabled when the previous skill is not owned,
        // or when this skill is locked and costs more than the saved upgrade points, for example
        // price 6 with 4 points.
        if (!moduleInfo.CheckSkillAvailability(mModuleSkill) ||
            !moduleInfo.SkillUnlocked(mModuleSkill) && moduleInfo.GetPrice(mModuleSkill) > Singleton.GetXMLAS().SaveGame.UpgradePoints) {
            this.collider.enabled = false;
            mIcon.Sprite.alpha = 0.25f;
            coin.Sprite.alpha = 0.25f;
            bg.Sprite.color = Color.grey;
        }
        else {
            this.collider.enabled = true;
        }
    }

    protected override void OnClick() {
        if(!mInfo.SkillUnlocked(mModuleSkill)) {
            Singleton.GetAudioCS().PlayUnpitchedSound(upgrade);
            iXMLAS.SaveGame.UpgradePoints -= mInfo.GetPrice(mModuleSkill);
            mInfo.ModuleXML.ModuleSkills.Add(mModuleSkill);
        }
        else {
            // A refund also removes every owned skill whose enum value is at least this one,
            // crediting each skill's price. The clicked skill matches in the loop as well, so its
            // price is refunded there.
            List<Module.ModuleSkill> removals = new List<Module.ModuleSkill>();
            removals.Add(mModuleSkill);
            foreach(Module.ModuleSkill skill  in mInfo.ModuleXML.ModuleSkills) {
                if((int)mModuleSkill <= (int)skill) {
                    iXMLAS.SaveGame.UpgradePoints += mInfo.GetPrice(skill);
                    removals.Add(skill);
                }
            }
            foreach(Module.ModuleSkill remove in removals) {
                mInfo.ModuleXML.ModuleSkills.Remove(remove);
            }
        }
        playerControl.SetWeapon();

        TriggerEvent(new GUIIMBayModuleArgs(mInfo.ModuleXML.ModuleType));
        Singleton.GetXMLAS().SaveXML();
    }
}
