/*
 * On click it flips the saved vibration flag, writes the save file and shows the sprite named by
 * vibrationOn or vibrationOff. InitializeGUIComponent finds the child icon and sets the first
 * sprite. It has to run before any click, because the refresh writes to that icon.
 */
using UnityEngine;

public class VibrationSettingsButton : MonoBehaviour, IGUIComponent
{
    private GUIButtonIcon mGUIButtonIcon;
    public string vibrationOff;
    public string vibrationOn;

    public void InitializeGUIComponent()
    {
        mGUIButtonIcon = gameObject.GetComponentInChildren<GUIButtonIcon>();
        UpdateVibration();
    }

    private void OnClick()
    {
        Singleton.GetXMLAS().SaveGame.Vibration = !Singleton.GetXMLAS().SaveGame.Vibration;
        Singleton.GetXMLAS().SaveXML();
        UpdateVibration();
    }

    private void UpdateVibration()
    {
        if (!Singleton.GetXMLAS().SaveGame.Vibration)
        {
            mGUIButtonIcon.Sprite.spriteName = vibrationOff;
        }
        else
        {
            mGUIButtonIcon.Sprite.spriteName = vibrationOn;
        }
    }
}
