/*
 * Plays one-shot sound effects and a background music loop, both gated by the mute flags of the
 * save game fetched in Awake. PlayMusic starts the intro clip and a coroutine that waits one
 * second, then checks the music source every frame: it refills the source whenever it falls
 * silent, or pauses it while music is muted. PlayBossMusic switches every later refill to the boss
 * clip, and StopMusic ends the loop.
 */
using UnityEngine;
using System.Collections;
using System;

public class AudioCS : MonoBehaviour, IAudioCS {

    public AudioClip[] MusicClips;
    public AudioSource unpitchedSoundSource;
    public AudioSource pitchedSoundSource;
    public float minPitch;
    public float maxPitch;
    public AudioClip introMusic;
    public AudioClip bossMusic;


    private AudioSource musicSource;
    private SaveGame savegame;
    private bool bossLoop;

    void Awake()
    {
        savegame = Singleton.GetXMLAS().SaveGame;
        musicSource = GetComponent<AudioSource>();
    }

    public void PlayUnpitchedSound(AudioClip audioClip)
    {
        if (!savegame.SoundMute && audioClip != null)
            unpitchedSoundSource.PlayOneShot(audioClip);
    }

    public void PlayPitchedSound(AudioClip audioClip)
    {
        if (!savegame.SoundMute && audioClip != null)
        {
            // Random.Range on floats includes both ends, so with minPitch 0.9 and maxPitch 1.1
            // each pitched effect plays at a pitch from 0.9 to 1.1.
            pitchedSoundSource.pitch = UnityEngine.Random.Range(minPitch, maxPitch);
            pitchedSoundSource.PlayOneShot(audioClip);
        }
    }

    public void PlayMusic()
    {
        if (!savegame.MusicMute)
        {
            musicSource.clip = introMusic;
            musicSource.Play();
        }
        StartCoroutine(Play());
    }

    public void PlayBossMusic() {
        bossLoop = true;
        musicSource.clip = bossMusic;
        musicSource.Play();
    }

    public void StopMusic()
    {
        StopAllCoroutines();
        musicSource.Stop();
    }

    public void PauseMode(bool pause) {
        if (pause)
            musicSource.volume = 0.1f;
        else
            musicSource.volume = 1f;
    }

    private IEnumerator Play()
    {
        yield return new WaitForSeconds(1f);
        while(true)
        {
            if (!savegame.MusicMute)
            {
                if (!musicSource.isPlaying)
                {
                    // A paused source reports that it is not playing, so after unmuting, the loop
                    // starts a newly chosen clip instead of resuming the paused one.
                    musicSource.clip = GetClip();
                    musicSource.Play();
                }
            }
            else if (musicSource.isPlaying) musicSource.Pause();
            yield return null;
        }
    }

    private AudioClip GetClip()
    {
        if (MusicClips != null && MusicClips.Length > 0 && !bossLoop)
            return MusicClips[UnityEngine.Random.Range(0, MusicClips.Length)];
        else if (bossLoop)
            return bossMusic;
        else
            return null;
    }
}
