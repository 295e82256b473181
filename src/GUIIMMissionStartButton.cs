/*
 * Keeps the mission from the latest mission event and starts it on the first click only. That
 * click starts the player ship's drive emitting, switches the lights to BAY1, plays a random clip
 * from sounds and asks the GUI controller to start the stored mission.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GUIIMMissionStartButton : MonoBehaviour
{
	private Missions.Mission mMission;
    public List<AudioClip> sounds;
	private bool missionStarted = false;
    
    public void UpdateMissionData(GUIEventArgs e)
    {
        GUIIMMissionArgs argss = (GUIIMMissionArgs)e;
        mMission = argss.Mission;
    }

    protected virtual void OnClick()
    {
		// missionStarted is never set back to false here, so any later click does nothing.
		if(!missionStarted)
		{
            Singleton.GetPlayershipCS().drive.StartEmitting();
			
			GUIIMCamera.SwitchLights(GUICS.GUIState.BAY1);
			missionStarted = true;
            // sounds must not be empty, because Random.Range(0, 0) returns 0 and indexing an empty
            // list throws.
            Singleton.GetAudioCS().PlayUnpitchedSound(sounds[UnityEngine.Random.Range(0, sounds.Count)]);
			Singleton.GetGUICS().StartMission(mMission);
		}
    }
}
