/*
 * Quits the application when the button is clicked.
 */
using UnityEngine;

public class GUIIMExitButton : GUIButton
{
    public GameObject Playerfighter;

    protected override void OnClick()
    {
        Application.Quit();
    }
}
