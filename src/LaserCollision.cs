/*
 * Collision body of a laser beam. While touching something, it sends ShowImpact with
 * CollisionDamage each physics step and records the hit transform and offset, which EnemyLaser
 * reads for the beam length. Leaving the collision clears the hit.
 */
using UnityEngine;

[RequireComponent (typeof (Rigidbody))]
[RequireComponent (typeof (CapsuleCollider))]
[RequireComponent (typeof (LineRenderer))]
 
public class LaserCollision : MonoBehaviour, IInitialize{
	
	public float CollisionDamage{get; set;}
	
	public Vector3 collisionPos{get; private set;}
	public Transform Trans {get; private set;}
	public Transform collisionTrans{get; private set;}
	public Collider col{get; private set;}
	public Rigidbody rig{get; private set;}
	
	public void Initialize(){
		col = GetComponent<Collider>();
		// Starts disabled; EnemyLaser enables it only while firing.
		col.enabled = false;
		rig = GetComponent<Rigidbody>();
		rig.constraints = RigidbodyConstraints.FreezePositionX |
						   RigidbodyConstraints.FreezePositionY |
						   RigidbodyConstraints.FreezePositionZ |
						   RigidbodyConstraints.FreezeRotation;
		rig.useGravity = false;
		Trans = transform;
	}
	
	private void OnCollisionStay(Collision collisionInfo){
		if(collisionInfo.gameObject != null){
			collisionTrans = collisionInfo.gameObject.transform;
			collisionTrans.gameObject.SendMessage("ShowImpact", CollisionDamage, SendMessageOptions.DontRequireReceiver);
			// InverseTransformDirection gives the offset in local axes without applying scale, so
			// z is the distance along the beam's local z.
			collisionPos = Trans.InverseTransformDirection(collisionTrans.position - Trans.position);
		}
   	}
	private void OnCollisionExit(){
		collisionTrans = null;
	}
}
