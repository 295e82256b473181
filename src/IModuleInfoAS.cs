/*
 * Module info contract: name, description and texture name, the backing ModuleXML, and per-skill
 * unlock state, availability, price, text and texture.
 */
using UnityEngine;

public interface IModuleInfoAS {
    string ModuleName {
        get;
    }
    string ModuleDescription {
        get;
    }
    string ModuleTexture {
        get;
    }
    ModuleXML ModuleXML {
        get;
        set;
    }
    bool SkillUnlocked (Module.ModuleSkill moduleSkill);
    bool CheckSkillAvailability(Module.ModuleSkill moduleSkill);
	int GetPrice(Module.ModuleSkill moduleSkill);
	string GetText(Module.ModuleSkill moduleSkill);
    string GetSkillTexture(Module.ModuleSkill moduleSkill); 
}
