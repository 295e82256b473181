/*
 * Defeat screen: stops camera movement, shows itself, plays one randomly chosen clip from sounds
 * if any are set, then waits for its scale-up animation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GUIIGDefeat : GUIScreen
{
	public List<AudioClip> sounds;
	public override System.Collections.IEnumerator SetActive(GUIEventArgs e)
	{
		Singleton.GetCameraController().Move = false;
		gameObject.SetActive (true);
		
		if (sounds != null && sounds.Count > 0)
		{
			Singleton.GetAudioCS().PlayUnpitchedSound(sounds[Random.Range(0, sounds.Count)]);
		}

		yield return StartCoroutine (ScaleUp());
	}
}
