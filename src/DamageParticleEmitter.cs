/*
 * Adds nothing to DefaultParticleEmitter and behaves exactly like its base.
 */
using UnityEngine;

public class DamageParticleEmitter : DefaultParticleEmitter {}
