/*
 * Loading overlay showing a mission's picture, title and description. InitializeLoadingScreen must
 * run before ShowLoadingScreen, because it finds the UITexture, which may sit on an inactive
 * object.
 */
using UnityEngine;

public class GUILoadingScreen : MonoBehaviour
{
    private UITexture texture;

    public UILabel titel;
    public UILabel description;

    public BoxCollider col;

    public void InitializeLoadingScreen()
    {
        texture = InterfaceController.GetComponentOnInactiveGameObject<UITexture>(gameObject);
        col = GetComponent<BoxCollider>();
    }

    public void ShowLoadingScreen(GUIIMIMissionInfoAS missionInfo)
    {
        // Activation comes first so the overlay is visible while its fields are filled.
        gameObject.SetActive(true);
        texture.mainTexture = missionInfo.GetTexture();
        titel.text = missionInfo.MissionName;
        description.text = missionInfo.MissionInfo;
    }

    public void HideLoadingScreen()
    {
        gameObject.SetActive(false);
    }
}
