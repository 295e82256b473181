/*
 * Shows the name of the module broadcast through UpdateModuleData.
 */
using UnityEngine;

public class GUIIMBayModuleNameLabel : GUILabel
{
    public void UpdateModuleData(IModuleInfoAS moduleInfo)
    {
        mUILabel.text = moduleInfo.ModuleName;
    }
}
