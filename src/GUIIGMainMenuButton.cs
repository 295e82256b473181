/*
 * Returns to the Menu scene: the first click saves, starts a fade-out, waits frame by frame until
 * fading ends, then loads Menu; missionStarted ignores later clicks.
 */
using UnityEngine;
using System.Collections;

public class GUIIGMainMenuButton : MonoBehaviour
{
	private bool missionStarted;

	private void OnClick()
	{
		if(!missionStarted)
		{
			missionStarted = true;
			StartCoroutine(StartMission());
		}
	}

	private IEnumerator StartMission()
	{
		Singleton.GetXMLAS().SaveXML();
		Singleton.GetGUICS().fade.FadeOut();
		while(Singleton.GetGUICS().fade.isFading)
		{
			yield return new WaitForEndOfFrame();
		}
		Application.LoadLevel("Menu");
	}
}
