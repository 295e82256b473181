/*
 * Projectile base added to UpdateController through AddObj. UpdateObj moves it forward at speed
 * and can steer it toward a target. Becoming visible activates it and runs InitializeProjectile,
 * while leaving view destroys it. With a target type set, seeking starts after timeBeforeSeeking.
 * DeactivateContainer clears the target, coroutines, pending invokes and seek state so a pooled
 * instance starts fresh.
 */
using UnityEngine;

public class WeaponEffect : ComponentContainer, IUpdate {
	public float timeBeforeSeeking;
	public float seekTime;
	private float currentSeekTime;
	public float speed;
	public FireAndForgetCS.TargetType targetType;
	protected bool CanSeek;
	private Transform target;
	public bool CanMove {
		get;
		protected set;
	}

	protected float timeFactor;

	public override void Initialize () {
		base.Initialize ();
		AddObj ();
	}
	

	public override void DeactivateContainer () {
		base.DeactivateContainer ();
		target = null;
		StopAllCoroutines();
		CancelInvoke("GetTarget");
		CancelInvoke("Routine");
		CanSeek = false;
		currentSeekTime = 0;
	}
	
	public virtual void InitializeProjectile () {
		CanMove = true;
		if(targetType != FireAndForgetCS.TargetType.NONE) {
			InitializeFireAndForget();
		}
	}
	
	public virtual void UpdateObj () {
		if(CanSeek) {
			Rotate ();
		}
		if(CanMove) {
			// Objects on layer 12 advance by UpdateController.realTime instead of Time.deltaTime.
			timeFactor = gameObject.layer == 12 ? UpdateController.realTime : Time.deltaTime;
			Trans.Translate(Vector3.forward * timeFactor * speed);
		}
	}
	
	public void AddObj () {
		UpdateController.AddToUpdate (this);
	}
	
	public bool IsActive() {
		return gameObject.activeInHierarchy;
	}
	
	void InitializeFireAndForget () {
		this.Invoke ("Routine", timeBeforeSeeking);
	}
	
	void Routine () {
		CanSeek = true;
	}
	
	void GetTarget() {
		target = FireAndForgetCS.GetTarget (Trans, targetType);
	}

	protected virtual void Rotate() {
		currentSeekTime += Time.deltaTime;
		if(currentSeekTime >= seekTime + timeBeforeSeeking) {
			CanSeek = false;
		}
		// Without a live target, a new one is looked up on each call until one is found.
		if(target != null && target.gameObject.activeInHierarchy) {
			Quaternion tempRot = Quaternion.LookRotation(target.position - Trans.position);
			Trans.rotation = Quaternion.Lerp(Trans.rotation, tempRot, 6 * Time.deltaTime);
		} else {
			GetTarget();
		}
	}


	
	protected override void IsVisible () {
		base.IsVisible ();
		InitializeProjectile ();
	}
	
	protected override void IsInvisible () {
		this.Destroy(this, System.EventArgs.Empty);
	}
	public void SetDamageValue () {
		// Layers 11 and 12 keep their damage; others are scaled and then offset, so 10 with
		// multiplier 1.5 and variant 2 becomes 17.
		if(gameObject.layer != 11 && gameObject.layer != 12) {
			IDifficulty d = Singleton.GetDifficulty();
			CollisionDamage *= d.GetWeaponMultiplier();
			CollisionDamage += d.GetVariantDamage();
		}
	}
}
