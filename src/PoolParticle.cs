/*
 * Moves its particle system to a given transform and emits a burst there, with a pitched sound;
 * InitializePoolParticle, run by ParticlePoolAS.InitPool, must come first.
 */
using UnityEngine;

public class PoolParticle : MonoBehaviour, IPoolParticle {

    public bool randomRotation;
    public int emit = 1;
    public AudioClip audioClip;

    private IAudioCS iacs;
    private Transform trans;

    public ParticleSystem ps { get; private set; }

	public void InitializePoolParticle()
    {
        trans = transform;
        iacs = Singleton.GetAudioCS();
        ps = GetComponent<ParticleSystem>();
    }

    public void PlayEffect(Transform emitAtPosition) {
        PlayEffect(emitAtPosition, emit, Color.white);
    }

    public void PlayEffect(Transform emitAtPosition, int particlesToEmit) {
        PlayEffect(emitAtPosition, particlesToEmit, Color.white);
    }

    /// <summary>
    /// The shorter overloads land here with emit and white. For example, PlayEffect(t, 5,
    /// Color.red) emits five red particles at t's position.
    /// </summary>
    public void PlayEffect(Transform emitAtPosition, int particlesToEmit, Color particleColor)
    {
        iacs.PlayPitchedSound(audioClip);
        trans.position = emitAtPosition.position;
        if (randomRotation)
            trans.rotation = Random.rotation; 
        else
            trans.rotation = emitAtPosition.rotation; 
        ps.startColor = particleColor;
        ps.Emit(particlesToEmit); 
    }
}
