/*
 * Hidden at start; a click marks in-game help as seen and saves, unpauses, sends screen
 * ActivateCollider and hides itself.
 */
using UnityEngine;

public class GUIIGHelpButton : MonoBehaviour, IGUIComponent
{
	public GameObject screen;

	public void InitializeGUIComponent()
	{
		gameObject.SetActive (false);
	}

	private void OnClick()
	{
		Singleton.GetXMLAS().SaveGame.Help.ingameHelp = true;
		Singleton.GetXMLAS().SaveXML();

		GUIIGPause.SetPause(false);
		screen.SendMessage("ActivateCollider");
		gameObject.SetActive (false);
	}
}
