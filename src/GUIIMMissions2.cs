/*
 * A mission screen that always opens with the data for mission 1. InitializeGUIComponent builds a
 * GUIIMMissionArgs for MISSION1, and SetActive broadcasts it to the children as UpdateMissionData,
 * ignoring the args it is given, before scaling up.
 */
using System.Collections;
using UnityEngine;

public class GUIIMMissions2 : Missions
{
    public GUIEventArgs mArgs;
    /// <summary>
    /// Has to run before SetActive, otherwise the broadcast sends a null mArgs.
    /// </summary>
    public override void InitializeGUIComponent()
    {
        base.InitializeGUIComponent();
        mArgs = new GUIIMMissionArgs(Missions.Mission.MISSION1);
    }
    
	public override IEnumerator SetActive(GUIEventArgs e)
    {
        GUIIMCamera.SwitchLights(GUIState);
        gameObject.SetActive(true);
        BroadcastMessage("UpdateMissionData", mArgs, SendMessageOptions.DontRequireReceiver);
        yield return StartCoroutine(ScaleUp());
    }
}
