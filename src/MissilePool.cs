/*
 * Chooses which missile model this pool instantiates, based on the player's module skills, before
 * the base pool fills.
 */
using UnityEngine;
using System.Linq;

/// <summary>
/// Missile pool.
/// Has some different model types depending on player modules.
/// </summary>
public class MissilePool : ObjectPoolAS
{
    public GameObject[] mPoolObjects;
    public DefaultModule xml;

    /// <summary>
    /// mPoolObject must be chosen first, because base.InitPool instantiates it.
    /// </summary>
    public override void InitPool ()
    {
        mPoolObject = GetModel();
        base.InitPool ();
    }

    /// <summary>
    /// Gets the model.
    /// </summary>
    /// <returns>The model.</returns>
    public GameObject GetModel()
    {
        // Skills are checked from SKILL4 down, so the highest one present wins; with none, the 0_A
        // model is used. Single throws unless exactly one prefab name contains the given text.
        if(xml.ModuleSkills.Contains(Module.ModuleSkill.SKILL4))
        {
            return mPoolObjects.Single(w => w.name.Contains("2_A"));
        }
        else if(xml.ModuleSkills.Contains(Module.ModuleSkill.SKILL3))
        {
            return mPoolObjects.Single(w => w.name.Contains("1_B"));
        }
        else if(xml.ModuleSkills.Contains(Module.ModuleSkill.SKILL2))
        {
            return mPoolObjects.Single(w => w.name.Contains("1_A"));
        }
        else if(xml.ModuleSkills.Contains(Module.ModuleSkill.SKILL1))
        {
            return mPoolObjects.Single(w => w.name.Contains("0_B"));
        }
        else if(xml.ModuleSkills.Contains(Module.ModuleSkill.SKILL0))
        {
            return mPoolObjects.Single(w => w.name.Contains("0_A"));
        }
        else
        {
            return mPoolObjects.Single(w => w.name.Contains("0_A"));
        }
    }
}
