using UnityEngine;
/// <summary>
/// The GUIIMBay1Background class sets the background color depending on the
/// <see cref="Module.ModuleCategory"/> module category.
/// </summary>
public class GUIIMBay1Background : GUISprite, IGUIComponent
{
    public Module.ModuleCategory moduleCategory;

    public override void InitializeGUIComponent()
    {
        base.InitializeGUIComponent();
        Sprite.color = GUIColors.GetModuleCategoryColor(moduleCategory);
    }
}
