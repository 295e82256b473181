/*
 * Plays hit feedback for the ship, which is armor damage, a sound and five particles. It also
 * turns two emitters on or off as the collectable multiplier rises or falls.
 */
using UnityEngine;

public class PlayershipEffects : MonoBehaviour, IInitialize {
	public ParticleSystem 		particleSys;
	public AudioClip 				audioClip;
	public Armor 				armor;
	public DefaultParticleEmitter[] multi1;
	private Statistic 				stats;
	
	public void Initialize() {
		stats = Singleton.GetStatistic();
	}
	
	public void ShowImpact(float damage) {
		armor.ApplyDamage(damage);
		Singleton.GetAudioCS().PlayPitchedSound(audioClip);
		particleSys.Emit(5);
	}
	
	public void AddMultiplicator() {
		stats.IncrementCollectableMultiplier();
		// multi1 needs at least two entries, and StartEmitting and StopEmitting only act on
		// emitters set to OnTrigger.
		multi1[0].StartEmitting();
		multi1[1].StartEmitting();
	}
	
	public void RemoveMultiplicator() {
		stats.DecrementCollectableMultiplier();
		multi1[0].StopEmitting();
		multi1[1].StopEmitting();
	}
}
