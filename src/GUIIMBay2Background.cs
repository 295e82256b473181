/*
 * Tints the background with the category color of the module the bay screen broadcasts.
 */
using UnityEngine;

public class GUIIMBay2Background : GUISprite, IGUIComponent
{
    public void UpdateModuleData(IModuleInfoAS moduleInfo)
    {
        Sprite.color = GUIColors.GetModuleCategoryColor(moduleInfo.ModuleXML.ModuleCategory);
    }
}
