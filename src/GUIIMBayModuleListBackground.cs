using UnityEngine;

/// <summary>
/// The GUIIMBayModuleListBackground class sets the background color depending on the <see cref="Module.ModuleCategory"/> module category.
/// </summary>
public class GUIIMBayModuleListBackground : GUISprite, IGUIComponent
{
    public Module.ModuleCategory moduleCategory;
    public override void InitializeGUIComponent()
    {
        base.InitializeGUIComponent();
        Sprite.color = GUIColors.GetModuleCategoryColor(moduleCategory);
    }
}
