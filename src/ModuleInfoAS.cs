/*
 * Per-module info component for the upgrade bay. InitializeInfo binds it to the saved ModuleXML of
 * its serialized module type and builds four default prices and skill texture names. The skill
 * queries then read that saved skill list, so InitializeInfo must run first. Lookups into Prices
 * and SkillTexture are offset by one from the skill's enum value.
 */
using UnityEngine;
using System.Collections.Generic;

public class ModuleInfoAS : MonoBehaviour, IModuleInfoAS {

    public static readonly string sErrorTexture = "Dark";
    public static readonly string sWeaponModuleTabTexture = "Category_Weapon";
    public static readonly string sRechargableModuleTexture = "Category_Rechargeable";
    public static readonly string sSupportModuleTexture = "Category_Support";
    public static readonly string sErrorString = "Info not found, returning errorinfo!\n";

    public string ModuleName {
        get { return mModuleType.ToString(); }
    }

    public string ModuleDescription {
        get { return moduleDescription; }
    }

    public string ModuleTexture {
        get { return mModuleTexture; }
    }

	public ObjectPoolCS.ModuleType ModuleType {
		get { return mModuleType; }
	}

	public ModuleXML ModuleXML{ get; set; }
	
	public void InitializeInfo() {
        Singleton.GetXMLAS().SaveGame.Modules.ForEach(mXML => {
            if (mXML.ModuleType == mModuleType) {
                // ForEach has no early exit, so if several saved modules share the type, the last
                // one wins.
                ModuleXML = mXML;
            }
        });
		SetDefault();
	}
	
	private void SetDefault() {
        mModuleTexture = mModuleType.ToString();
        Prices = new List<int>();
        SkillTexture = new List<string>();
        // Produces prices 3, 3, 6, 6 and textures <Type>_Skill0 to <Type>_Skill3.
        for (int i = 0; i < 4; i++) {
            if(i == 0 || i == 1) {
                Prices.Add(3);
            } else if (i == 2 || i == 3) {
                Prices.Add(6);
            }

            SkillTexture.Add(mModuleType.ToString() + "_Skill" + i);
        }
	}

    public int GetPrice(Module.ModuleSkill moduleSkill) {
        // A skill whose enum value is 3 reads Prices[2], which is 6 after SetDefault.
        return Prices[(int)moduleSkill - 1];
    }

    public string GetText(Module.ModuleSkill moduleSkill) {
        // Unlike GetPrice, this indexes Texts with the enum value directly.
        return Texts[(int)moduleSkill];
    }

    public List<int> Prices;

    public List<string> Texts;

    public string moduleDescription;

    public static string GetModuleCategoryTexture(Module.ModuleCategory moduleCategory) {
        switch (moduleCategory) {
            case Module.ModuleCategory.RECHARGEABLE:
                return sRechargableModuleTexture;
            case Module.ModuleCategory.SUPPORT:
                return sSupportModuleTexture;
            case Module.ModuleCategory.WEAPON:
                return sWeaponModuleTabTexture;
            default:
                return sErrorTexture;
        }
    }

    public bool CheckSkillAvailability(Module.ModuleSkill moduleSkill) {
        // Skills unlock in a chain: SKILL1 is always available, and each later skill needs the
        // previous one in the saved list.
        if (moduleSkill == Module.ModuleSkill.SKILL1) {
            return true;
        }
        else if (moduleSkill == Module.ModuleSkill.SKILL2 && ModuleXML.ModuleSkills.Contains(Module.ModuleSkill.SKILL1)
            || moduleSkill == Module.ModuleSkill.SKILL3 && ModuleXML.ModuleSkills.Contains(Module.ModuleSkill.SKILL2)
            || moduleSkill == Module.ModuleSkill.SKILL4 && ModuleXML.ModuleSkills.Contains(Module.ModuleSkill.SKILL3)) {
            return true;
        }

        return false;
    }

    public string GetSkillTexture(Module.ModuleSkill moduleSkill) {
        if (!SkillUnlocked(moduleSkill))
            return GetSkillTextureActive(moduleSkill);
        else
            return GetSkillTextureActive(moduleSkill);
    }

    public bool SkillUnlocked(Module.ModuleSkill moduleSkill) {
        // True when any saved skill equals the argument; an empty list gives false.
        bool unlocked = false;
        ModuleXML.ModuleSkills.ForEach(ms => {
            if (ms == moduleSkill) {
                unlocked = true;
            }
            else {
                unlocked |= false;
            }
        });

        return unlocked;
    }

    private string mModuleTexture;

    [SerializeField]
    private ObjectPoolCS.ModuleType mModuleType;

    public List<string> SkillTexture;
    private string GetSkillTextureActive(Module.ModuleSkill moduleSkill) {
        // Uses the same minus-one offset as GetPrice, so enum value 1 maps to the _Skill0 texture.
        return SkillTexture[(int)moduleSkill - 1];
    }
}
