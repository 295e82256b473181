using UnityEngine;
/// <summary>
/// The GUIIMBayModuleButton creates a module button and stores the module data. 
/// At the same time the data is read and applied to the current button.
/// </summary>
public class GUIIMBayModuleButton : GUIButton
{
    public UISprite mBackground;
    public UISprite equiped;
    private UILabel mUILabel;
    private GUIButtonIcon mGUIButtonIcon;
    private IModuleInfoAS mIModuleInfoAS;
    /// <summary>
    /// Changes the transparency depending on whether the module is given
    /// (selected module will appear light, non selected ones transparent).
    /// </summary>
    /// <param name="info">Module Infos, used to verify which module is switched of.</param>
    public void UpdateModuleData(IModuleInfoAS info)
    {
        // The equipped marker follows this button's own module, not the module passed in.
        if (mIModuleInfoAS.ModuleXML.ModuleSlot == Module.ModuleSlot.NONE)
        {
            equiped.enabled = false;
        }
        else
        {
            equiped.enabled = true;
        }
        // The selected button is drawn at full alpha with highlighted colour and outlines; the
        // others at 0.5 alpha.
        if (info.ModuleXML.ModuleType == mIModuleInfoAS.ModuleXML.ModuleType)
        {
            InterfaceController.GetInterfaces<IUpgradeable>(
            Singleton.GetPlayershipCS().gameObject).ForEach(i =>
            {
                if (i.ModuleType == info.ModuleXML.ModuleType)
                {
                    i.Outline.ForEach(o => o.ActivateObjectComponent());
                }
            });
            mBackground.color = GUIColors.GetModuleCategoryColorHighlighted(
                mIModuleInfoAS.ModuleXML.ModuleCategory);
            mUILabel.alpha = 1;
            mGUIButtonIcon.Sprite.alpha = 1;
        }
        else
        {
            InterfaceController.GetInterfaces<IUpgradeable>(
            Singleton.GetPlayershipCS().gameObject).ForEach(i =>
            {
                if (i.ModuleType != info.ModuleXML.ModuleType)
                {
                    i.Outline.ForEach(o => o.DeactivateObjectComponent());
                }
            });
            mBackground.color = GUIColors.GetModuleCategoryColor(
                mIModuleInfoAS.ModuleXML.ModuleCategory);
            mUILabel.alpha = 0.5f;
            mGUIButtonIcon.Sprite.alpha = 0.5f;
        }
    }
    /// <summary>
    /// Stores the current <see cref="ObjectPoolCS.ModuleType"/> module type.
    /// </summary>
    /// <param name="moduleType">Current module type.</param>
    public void UpdateModule(ObjectPoolCS.ModuleType moduleType)
    {
        mUILabel = GetComponentInChildren<UILabel>();
        mGUIButtonIcon = GetComponentInChildren<GUIButtonIcon>();
        mIModuleInfoAS = Singleton.GetModuleInfo().GetModuleInfo(moduleType);
        mUILabel.text = mIModuleInfoAS.ModuleName;
        mGUIButtonIcon.Sprite.spriteName = mIModuleInfoAS.ModuleTexture;
        mBackground.color = GUIColors.GetModuleCategoryColor(mIModuleInfoAS.ModuleXML.ModuleCategory);
        gameObject.name = ((int)mIModuleInfoAS.ModuleXML.ModuleCategory)
            + moduleType.ToString();

    }
    protected override void OnClick()
    {
        TriggerEvent(new GUIIMBayModuleArgs(mIModuleInfoAS.ModuleXML.ModuleType));
    }
}
