using UnityEngine;

/// <summary>
/// The GUIIMBayModuleDescriptionLabel class sets the <see cref="UILabel"/> label text with the
/// <see cref="IModuleInfoAS.GetText"/> method depending on the <see cref="Module.ModuleSkill"/> module upgrade category.
/// </summary>
public class GUIIMBayModuleDescriptionLabel : GUILabel
{
    /// <summary>
    /// Which skill text this label shows; SKILL_NULL is the default.
    /// </summary>
    [SerializeField]
    private Module.ModuleSkill mModuleSkill = Module.ModuleSkill.SKILL_NULL;

    public void UpdateModuleData(IModuleInfoAS moduleInfo)
    {
        mUILabel.text = moduleInfo.GetText(mModuleSkill);
    }
}
