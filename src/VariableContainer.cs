/*
 * Finds materials in the configured lists by matching names with substrings.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class VariableContainer : MonoBehaviour
{
	public List<AnimationClip> animationClips;
	public List<Material> Materials;
	public List<Material> DissolveMaterials;
	public List<Material> RedMaterials;
	public Material white;

    public Material GetInstance(Material material)
    {
        // Here the given material's name must contain the entry's name. Single throws unless
        // exactly one entry matches, for example when two entry names are both contained in it.
        return ((from m in Materials
                where material.name.Contains(m.name)
                select m).Single());
    }

    public Material GetDissolved(Material material)
    {
        // The reverse direction of GetInstance: the entry's name must contain the given material's
        // name. Again exactly one entry must match, or Single throws.
        return DissolveMaterials.Single(m => m.name.Contains(material.name));
    }

    public Material GetRedMaterial(Material material)
    {
        return RedMaterials.Single(m => m.name.Contains(material.name));
    }
}
