/*
 * Particle contract: play an effect at a transform, optionally with a particle count and a color.
 */
using UnityEngine;

public interface IPoolParticle {
	void PlayEffect (Transform emitAtPosition);
	void PlayEffect (Transform emitAtPosition, int particlesToEmit);
	void PlayEffect (Transform emitAtPosition, int particlesToEmit, Color particleColor);
}
