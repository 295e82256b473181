/*
 * On click it flips the saved sound mute flag, writes the save file and shows the sprite named by
 * mutedImage or notMutedImage. InitializeGUIComponent finds the child icon and sets the first
 * sprite. It has to run before any click, because the refresh writes to that icon.
 */
using UnityEngine;

public class SoundSettingsButton : MonoBehaviour, IGUIComponent
{
    private GUIButtonIcon mGUIButtonIcon;
    public string notMutedImage;
    public string mutedImage;

    public void InitializeGUIComponent()
    {
        mGUIButtonIcon = GetComponentInChildren<GUIButtonIcon>();
        UpdateSound();
    }

    private void OnClick()
    {
        Singleton.GetXMLAS().SaveGame.SoundMute = !Singleton.GetXMLAS().SaveGame.SoundMute;
        Singleton.GetXMLAS().SaveXML();
        UpdateSound();
    }

    private void UpdateSound()
    {
        if(!Singleton.GetXMLAS().SaveGame.SoundMute)
        {
            mGUIButtonIcon.Sprite.spriteName = notMutedImage;
        }
        else
        {
            mGUIButtonIcon.Sprite.spriteName = mutedImage;
        }
    }
}
