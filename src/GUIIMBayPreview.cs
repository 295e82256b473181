using UnityEngine;
/// <summary>
/// The GUIIMBayPreview class sets the preview of the weapon.
/// </summary>
public class GUIIMBayPreview : MonoBehaviour
{
    public GameObject playerfighter;

    /// <summary>
    /// Every equipped module, meaning ModuleSlot is not NONE, is sent to the preview.
    /// </summary>
    void OnClick()
    {
        Singleton.GetModuleInfo().moduleInfo.ForEach(mi =>
        {
            if (mi.ModuleXML.ModuleSlot != Module.ModuleSlot.NONE)
            {
                playerfighter.SendMessage("WeaponPreview", mi);
            }
        });
    }
}
