/*
 * Each time this component is enabled it shows the sprite's object when the save holds more than
 * zero upgrade points and hides it otherwise.
 */
using UnityEngine;

public class GUIIMMenuEquipmentCoin : MonoBehaviour
{
    public GUISprite sprite;

    private void OnEnable()
    {
        if (Singleton.GetXMLAS().SaveGame.UpgradePoints > 0)
        {
            sprite.gameObject.SetActive(true);
        }
        else
        {
            sprite.gameObject.SetActive(false);
        }
    }
}
