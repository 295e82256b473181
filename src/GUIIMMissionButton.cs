/*
 * A mission-select button that raises a GUIIMMissionArgs event for its serialized mission when
 * clicked. InitializeGUIComponent finds the child sprite and label, inactive ones included, before
 * base initialization runs. UpdateMissionData looks up the mission's info and disables the
 * collider for a locked mission so it cannot be clicked.
 */
using UnityEngine;

public class GUIIMMissionButton : GUIButton
{
    [SerializeField]
    private Missions.Mission mMission;
    private GUIIMIMissionInfoAS mIMissionInfoAS;

    private GUISprite sprite;
    private GUILabel label;
    
    public override void InitializeGUIComponent()
    {
        sprite = InterfaceController.GetComponentOnInactiveGameObject<GUISprite>(gameObject);
        label = InterfaceController.GetComponentOnInactiveGameObject<GUILabel>(gameObject);
        base.InitializeGUIComponent();
    }

    private void UpdateMissionData()
    {
        mIMissionInfoAS = Singleton.GetGUIIMMissionInfoCS().GetMissionInfo(mMission);
        // The collider follows Unlocked either way, but only the locked case changes colors and
        // alpha; the unlocked case leaves them as they are.
        collider.enabled = mIMissionInfoAS.Unlocked;
        if(!mIMissionInfoAS.Unlocked)
        {
            label.mUILabel.alpha = 0.1f;
            sprite.Sprite.color = Color.grey;
            sprite.Sprite.alpha = 0.1f;
        }
		
    }

    protected override void OnClick()
    {
        TriggerEvent(new GUIIMMissionArgs(mMission));
    }
}
