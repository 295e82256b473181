/*
 * Bundles several pooled particle effects and a sound into one effect. Initialize takes one pooled
 * object for each entry in particles. PlayEffect then fires all of them at the given transform,
 * plays audioClip through PlayPitchedSound and deactivates this object.
 */
using UnityEngine;
using System.Collections.Generic;

public class CombinedParticleEffect : MonoBehaviour, IInitialize, IPoolParticle {
	public AudioClip 					audioClip;
	public List<ObjectPoolCS.ParticleType>	particles;
	private List<IPoolParticle>			iParticles;
	private Transform					Trans;
	private IAudioCS						iacs;
	
	public void Initialize() {
		Trans	= transform;
		iacs = Singleton.GetAudioCS();
		
		iParticles = new List<IPoolParticle>();
		foreach(ObjectPoolCS.ParticleType type in particles)
			iParticles.Add(InterfaceController.GetInterface<IPoolParticle>(ObjectPoolCS.GetObjectPool((ObjectPoolCS.PoolType)type).GetObject(Trans)));
	}

	public void PlayEffect(Transform emitAtPosition) {
		// Initialize must have run first, since iParticles and iacs are set only there.
		iParticles.ForEach(delegate(IPoolParticle p) {p.PlayEffect(emitAtPosition);});
		iacs.PlayPitchedSound(audioClip);
		gameObject.SetActive(false);
	}
	
	public void PlayEffect(Transform emitAtPosition, int particlesToEmit) {
	}
	
	public void PlayEffect(Transform emitAtPosition, int particlesToEmit, Color particleColor) {
	}
}
