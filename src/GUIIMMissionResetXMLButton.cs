/*
 * On click it resets the save data, waits half a second, then reloads the "Menu" scene.
 */
using System.Collections;
using UnityEngine;

public class GUIIMMissionResetXMLButton : GUIButton
{
    protected override void OnClick()
    {
        StartCoroutine(Reset());
    }
	
	private IEnumerator Reset()
	{
		Singleton.GetXMLAS().ResetXML();
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("Menu");
	}
}
