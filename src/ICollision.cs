/*
 * Collision contract exposing a layer, a transform and a damage value, plus a callback that
 * receives the other party.
 */
using UnityEngine;

public interface ICollision {
	int Layer { get; }
	Transform Trans{ get;}
	float CollisionDamage{ get;}

	void ParallaxCollisionReturn(ICollision iCollision);
}
