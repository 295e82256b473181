/*
 * Collects every skill button beneath it, inactive ones included, and forwards their events via
 * SendMessage to RecieveSkillEvent on this object.
 */
using UnityEngine;

public class GUIIMBayModuleSkillButtonReciever : GUIButtonEventReciever {
    
    public override void InitializeButtonReciever() {
        GUIButton[] skillButtons = GetComponentsInChildren<GUIIMBayModuleSkillButton>(true);
        AddButtons(skillButtons);
    }

    protected override void TriggerEvent(GUIEventArgs e) {
        base.SendMessage("RecieveSkillEvent", e);
    }
}
