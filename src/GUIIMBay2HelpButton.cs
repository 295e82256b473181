/*
 * Hidden if bay2Help is already saved; a click saves the flag, re-enables the screen's colliders
 * and hides itself.
 */
using UnityEngine;

public class GUIIMBay2HelpButton : MonoBehaviour, IGUIComponent
{
    public GameObject screen;

    public void InitializeGUIComponent()
    {
        if (Singleton.GetXMLAS().SaveGame.Help.bay2Help)
        {
            this.gameObject.SetActive(false);
        }
    }
    void OnClick()
    {
        Singleton.GetXMLAS().SaveGame.Help.bay2Help = true;
        Singleton.GetXMLAS().SaveXML();
        screen.SendMessage("ActivateCollider");
        this.gameObject.SetActive(false);
    }
}
