using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GUIIGDefeatLite : GUIScreen
{
	public List<AudioClip> sounds;
	public GUIIGNewHighscore newHighscore;
	public GUIIGNoHighscore noHighscore;

	public override System.Collections.IEnumerator SetActive(GUIEventArgs e)
	{
		gameObject.SetActive (true);
		// Slows the game before the scale-up. The sound plays and the highscore panels are filled
		// only after the scale-up has finished.
		UpdateController.SlowDown(0.75f);
		
		yield return StartCoroutine (ScaleUp());
		
		if (sounds != null && sounds.Count > 0)
		{
			Singleton.GetAudioCS().PlayUnpitchedSound(sounds[Random.Range(0, sounds.Count)]);
		}
		newHighscore.gameObject.SetActive (false);
		noHighscore.SetLabels ();
	}
}
