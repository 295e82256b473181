/*
 * Pauses the game by setting Time.timeScale to zero and resumes it by restoring the earlier scale,
 * switching audio pause mode on and off alongside. SetActive pauses before the screen is shown and
 * scaled up, and SetInactive resumes before it is scaled down and hidden.
 */
using System;
using System.Collections;
using UnityEngine;

public class GUIIGPause : GUIScreen
{
    public static Boolean Pause
    {
        get;
        private set;
    }
	
	/// <summary>
	/// Time scale kept while paused. It starts at 1 and is set back to 1 on initialize.
	/// </summary>
	private static Single t = 1;

    public override void InitializeGUIComponent()
    {
        t = 1;
        base.InitializeGUIComponent();
    }

    public static void SetPause(Boolean pause)
    {
        Pause = pause;
        
        if(pause)
        {
            Singleton.GetAudioCS().PauseMode(true);
			// For example, a scale of 0.5 is stored here and put back by SetPause(false).
			t = Time.timeScale;
            Time.timeScale = 0;
        }
        else
        {
            Singleton.GetAudioCS().PauseMode(false);
            Time.timeScale = t;
        }
    }

    public override IEnumerator SetActive(GUIEventArgs e)
    {
        SetPause(true);
        gameObject.SetActive(true);
        yield return StartCoroutine(ScaleUp());
    }

    public override IEnumerator SetInactive()
    {
        SetPause(false);
        yield return StartCoroutine(ScaleDown());
        gameObject.SetActive(false);
    }
}
