/*
 * Rotates this object or its RotateY child in one of several modes. SEEK follows a target's yaw
 * within an angle limit, LOOKAT turns toward a fixed transform, ANIMATION blends in a clip and
 * RANDOMROTATION spins at a random speed. Initialize fills in defaults and the random speed.
 * ActivateObjectComponent starts rotating only for OnContainerActivation; in other cases
 * StartRotating must be called. The coroutine modes step on UpdateController.CoroutineState and
 * are stopped by DeactivateObjectComponent.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// This script rotates the Object it is attached to.
/// </summary>
[RequireComponent(typeof(Animation))]
public class RotateAS : MonoBehaviour, IObjectComponent, IInitialize {
	public DefaultParticleEmitter.Activation activation;
	public enum RotationMode {NONE, ANIMATION, SEEK, LOOKAT, RANDOMROTATION}
	public RotationMode		mRotationMode;
	public FireAndForgetCS.TargetType targetType;
	public Animation		mAnimation;
	public AnimationClip	mAnimationClip;
	public Transform 		RotateY;
	public Transform 		lookAtTarget;
	public float 			damping;
	public float			minRotationSpeed;
	public float			maxRotationSpeed;
	public float 			maxAngle = 180;
	private Vector3 		rotVec;
	private float			rotSpeed;
	private Transform 		mCachedTransform;
	/// <summary>
	/// RotateY's rotation at Initialize: the centre of the maxAngle limit and the rotation SEEK
	/// returns to.
	/// </summary>
	private Quaternion 		baseRotationY;
	private Quaternion 		targetRotationY;
	
	public void Initialize() {
		if(RotateY)
			baseRotationY = RotateY.rotation;
		if(mRotationMode == RotationMode.SEEK && damping == 0) {
			damping = 15;
			Debug.LogWarning("GameObject: " + gameObject.name + " Script: " + GetType().ToString() + " 'damping' is 0, setting Damping to default 15!");
		}
		if(mRotationMode == RotationMode.RANDOMROTATION && minRotationSpeed == 0f)
			Debug.LogWarning("GameObject: " + gameObject.name + " Script: " + GetType().ToString() + " 'minRotationSpeed' is 0!");
		if(mRotationMode == RotationMode.RANDOMROTATION && maxRotationSpeed == 0f)
			Debug.LogWarning("GameObject: " + gameObject.name + " Script: " + GetType().ToString() + " 'maxRotationSpeed' is 0!");
		
		mCachedTransform = transform;
		if(mAnimation == null)
			mAnimation = GetComponent<Animation>();
		
		mAnimation.playAutomatically = false;
		// rotSpeed is copied into every axis of rotVec, and RotateObject multiplies by it again,
		// so a rotSpeed of 3 turns each axis 9 degrees per second.
		rotSpeed = Random.Range(minRotationSpeed, maxRotationSpeed);
		rotVec = new Vector3(rotSpeed,rotSpeed,rotSpeed);
	}
	
	public void ActivateObjectComponent() {
		mAnimation.enabled = true;
		if(activation == DefaultParticleEmitter.Activation.OnContainerActivation)
			StartRotating();
	}
	
	public void DeactivateObjectComponent() {
		mAnimation.Stop();
		mAnimation.enabled = false;
		CancelInvoke();
		StopAllCoroutines();
	}

	Transform SetTarget() {
		return FireAndForgetCS.GetTarget(mCachedTransform, targetType);
	}

	/// <summary>
	/// Each call starts a new coroutine alongside any that are already running.
	/// </summary>
	public void StartRotating() {
		mAnimation.enabled = true;
		
		if(mRotationMode == RotationMode.SEEK)
			StartCoroutine(RotateTowardsTarget(SetTarget()));
		else if(mRotationMode == RotationMode.LOOKAT  && lookAtTarget != null)
			StartCoroutine(LookAtTarget());
		else if(mRotationMode == RotationMode.ANIMATION && mAnimationClip != null)
			mAnimation.Blend(mAnimationClip.name);
		else if(mRotationMode == RotationMode.RANDOMROTATION)
			StartCoroutine(RotateObject());
		else
			return;
	}

	IEnumerator RotateTowardsTarget(Transform target) {
		while(true) {
			if(target == null) {
				target = SetTarget();
				// While there is no target, it queries again and waits 0.1 seconds between tries.
				yield return new WaitForSeconds(0.1f);				
			} else if(RotateY != null) {
				Vector3 looky = target.position - RotateY.position;
				// Zeroing y limits the turn to yaw.
				looky.y = 0;
				Quaternion qy = Quaternion.LookRotation(looky);
				// Past maxAngle from the base rotation, it turns back to the base instead of
				// following the target.
				if(Quaternion.Angle(qy, baseRotationY) <= maxAngle)
					targetRotationY = qy;
				else
					targetRotationY = baseRotationY;
				// The slerp factor is deltaTime times damping: at 0.02 s and damping 15, the turn
				// covers 30% of the remaining angle this frame.
				RotateY.rotation = Quaternion.Slerp (RotateY.rotation, targetRotationY, Time.deltaTime * damping);
			}
			
			yield return UpdateController.CoroutineState();
		}
	}
	
	IEnumerator LookAtTarget() {
		while(true) {
			if(RotateY != null) {
				// Here the slerp factor is plain deltaTime, with no damping.
				Quaternion targetRotation = Quaternion.LookRotation(lookAtTarget.transform.position - RotateY.transform.position);
				RotateY.rotation = Quaternion.Slerp(RotateY.transform.rotation, targetRotation, Time.deltaTime);
			} else {
				Quaternion targetRotation = Quaternion.LookRotation(lookAtTarget.transform.position - mCachedTransform.position);
				mCachedTransform.rotation = Quaternion.Slerp(mCachedTransform.rotation, targetRotation, Time.deltaTime);
			}
			
			yield return UpdateController.CoroutineState();
		}
	}
	
	IEnumerator RotateObject() {
		while(true) {
			if(RotateY != null) {
				RotateY.transform.Rotate(rotVec * Time.deltaTime * rotSpeed);
			} else {
				mCachedTransform.Rotate(rotVec * Time.deltaTime * rotSpeed);
			}
			yield return UpdateController.CoroutineState();
		}
	}
}
