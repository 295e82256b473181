/*
 * Start button that disables its own box collider, runs the base action, unpauses, plays intro and
 * music, and moves the camera only when spawnFighter is false.
 */
using UnityEngine;

public class GUIIGIntroStartButton : GUIStateButton
{
	public Transform cameraTargetPosition;
	
	protected override void OnClick()
	{
		GetComponent<BoxCollider>().enabled = false;
		base.OnClick();
		GUIIGPause.SetPause(false);
		Singleton.GetGameController().PlayIntro();
		Singleton.GetAudioCS().PlayMusic();
		if(!Singleton.GetGameController().spawnFighter)
		{
		    Singleton.GetCameraController().MoveCameraToPosition(cameraTargetPosition);
		}
	}
}
