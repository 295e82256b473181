/*
 * Opens this mission screen. It switches the camera lights to its GUI state, activates the object,
 * broadcasts UpdateMissionData to every child that has that method, then waits for the scale-up.
 */
using System.Collections;
using UnityEngine;

public class GUIIMMissions1 : Missions
{
	public override IEnumerator SetActive(GUIEventArgs e)
    {
        GUIIMCamera.SwitchLights(GUIState);
        gameObject.SetActive(true);
		BroadcastMessage("UpdateMissionData", SendMessageOptions.DontRequireReceiver);
        yield return StartCoroutine(ScaleUp());
    }
}
