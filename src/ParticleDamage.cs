/*
 * Collision damage source whose value is adjusted once by difficulty during Initialize.
 */
using UnityEngine;

public class ParticleDamage : MonoBehaviour, ICollision, IInitialize {
	
	public float collisionDamage;
	
	public int Layer{get; private set;}
	public float CollisionDamage{get{ return collisionDamage; }}
	public Transform Trans{get{ return transform; }}
	
	public void ParallaxCollisionReturn(ICollision iCollision){}
	
	public void Initialize(){
		SetDamageValue();
	}
	
	public void SetDamageValue(){
		if(this.gameObject.layer != 11 && this.gameObject.layer != 12){
			var difficulty = Singleton.GetDifficulty();
			// Scales then adds, so 4 with multiplier 2 and variant 1 gives 9; objects on layers 11
			// and 12 keep the set value.
			collisionDamage *= difficulty.GetWeaponMultiplier();
			collisionDamage += difficulty.GetVariantDamage();
		}
	}
}
