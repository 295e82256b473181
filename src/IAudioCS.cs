/*
 * Audio contract: play, stop or pause music, play boss music, and play clips with or without
 * pitch.
 */
using UnityEngine;
public interface IAudioCS
{
    void PlayMusic();
	void PlayBossMusic();
    void PauseMode(bool pause);
    void StopMusic();
    void PlayUnpitchedSound(AudioClip audioClip);
    void PlayPitchedSound(AudioClip audioClip);
}
