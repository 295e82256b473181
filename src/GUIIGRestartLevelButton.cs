/*
 * Resets the time scale to normal, then reloads the current scene.
 */
using UnityEngine;

public class GUIIGRestartLevelButton : GUIButton
{
	protected override void OnClick()
	{
		Time.timeScale = 1f;
		Application.LoadLevel(Application.loadedLevel);
	}
}
