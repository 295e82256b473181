using UnityEngine;
/// <summary>
/// The GUIIMBay1HelpButton enables the <see cref="GUIIMBay1.ActivateCollider"/> after it got clicked.
/// </summary>
public class GUIIMBay1HelpButton : MonoBehaviour, IGUIComponent
{
    /// <summary>
    /// The screen object must have an ActivateCollider receiver, for example GUIIMBay1.
    /// </summary>
    public GameObject screen;

    public void InitializeGUIComponent()
    {
        if (Singleton.GetXMLAS().SaveGame.Help.bay1Help)
        {
            this.gameObject.SetActive(false);
        }
    }
    void OnClick()
    {
        // The flag is saved before the colliders come back, so the hint is not shown again.
        Singleton.GetXMLAS().SaveGame.Help.bay1Help = true;
        Singleton.GetXMLAS().SaveXML();
        screen.SendMessage("ActivateCollider");
        this.gameObject.SetActive(false);
    }
}
