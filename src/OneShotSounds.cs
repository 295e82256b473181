/*
 * Plays its clip through the shared audio component without pitch variation, respecting sound
 * mute; Initialize must run before PlaySound.
 */
using UnityEngine;

public class OneShotSounds : MonoBehaviour, IInitialize {

    public AudioClip audioClip;

    private IAudioCS iAudio;

    public void Initialize()
    {
        iAudio = Singleton.GetAudioCS();
    }

    private void PlaySound()
    {
        iAudio.PlayUnpitchedSound(audioClip);
    }
}
