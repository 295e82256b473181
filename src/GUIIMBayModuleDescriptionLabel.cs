using UnityEngine;

/// <summary>
/// The GUIIMBayModuleDescriptionLabel class sets the <see cref="UILabel"/> label text with the
/// <see cref="IModuleInfoAS.GetText"/> method depending on the <see cref="Module.ModuleSkill"/> module upgrade category.
/// </summary>
public class GUIIMBayModuleDescriptionLabel : GUILabel
{
    /// <summary>
    /// Which skill text this label shows; SKILL0 is the default.
    /// </summary>
    [SerializeField]
    private Module.ModuleSkill mModuleSkill = Module.ModuleSkill.SKILL0;

    public void UpdateModuleData(IModuleInfoAS moduleInfo)
    {
        mUILabel.text = moduleInfo.GetText(mModuleSkill);
    }
}
