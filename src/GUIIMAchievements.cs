/*
 * Achievement detail screen. It activates first because BroadcastMessage does not reach inactive
 * objects, then pushes the event args to every child before scaling up.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class GUIIMAchievements : GUIScreen
{
    public enum AchievementStep {ZERO, ONE, TWO};
    
	public override IEnumerator SetActive(GUIEventArgs e)
    {
		GUIIMCamera.SwitchLights(GUIState);
		gameObject.SetActive(true);
		// DontRequireReceiver lets children without UpdateAchievementData be skipped without
		// errors.
		BroadcastMessage("UpdateAchievementData", e, SendMessageOptions.DontRequireReceiver);
        yield return StartCoroutine(ScaleUp());
    }
}
