/*
 * Plays its clip unpitched through the shared audio component on OnClick.
 */
using UnityEngine; 

public class GUISound : MonoBehaviour 
{
	public AudioClip audioClip;
	
	void OnClick()
	{
		Singleton.GetAudioCS().PlayUnpitchedSound(audioClip);
	}
}
