/*
 * Shared collision entry point: physics, particle and camera-ray hits are all turned into the
 * other object's ICollision and passed to ProcessCollision. ProcessCollision raises onCollision
 * with ArmorArgs or, if nothing listens to that, notifyDestroy. The collider starts disabled in
 * Initialize and is switched by ActivateObjectComponent and DeactivateObjectComponent.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(DestroyDebris))]
[RequireComponent(typeof(VisibilityCheck))]
public class CollisionReciever : MonoBehaviour, ICollision, IObjectComponent, IInitialize
{   
	public delegate void CollisionHandler<TArgs>(object sender, TArgs args)
		where TArgs : EventArgs;
	
	public event CollisionHandler<EventArgs> onCollision;
	public event CollisionHandler<EventArgs> notifyDestroy;
	
	public Collider col;
	
	// ICollision 
	public int Layer{get; private set;}
	public float CollisionDamage{get;set;}
	public Transform Trans{get;private set;}
	
	public virtual void Initialize()
	{
		Layer = gameObject.layer;
		Trans = transform;
		
		col = GetComponent<Collider>();
		
		if(col == null)
		{
			col = gameObject.AddComponent<BoxCollider>();
			Debug.LogWarning(gameObject.name + " has no Collider, adding BoxCollider! Please add Colliders to Prefab!");
		}
		
		col.enabled = false;
		
		var	weaponEffect = GetComponent<WeaponEffect>();
		if(weaponEffect != null)
		{
			// Damage is computed on the WeaponEffect first, so CollisionDamage copies the ready
			// value.
			weaponEffect.SetDamageValue();
			CollisionDamage = weaponEffect.CollisionDamage;
		}
	}
	
	public virtual void ActivateObjectComponent()
	{
		col.enabled = true;
	}
	
	public virtual void DeactivateObjectComponent()
	{
		col.enabled = false;
	}
	
	public virtual void OnParallaxCollision(ICollision iCollision)
	{
		if(iCollision != null)
		{
			ProcessCollision(iCollision);
			// Calling back the other side makes one detected hit count for both objects, since
			// only one of them ran the cast.
			iCollision.ParallaxCollisionReturn(this);
		}
	}
	
	public void ParallaxCollisionReturn(ICollision iCollision)
	{
		ProcessCollision(iCollision);
	}
	
	protected void ProcessCollision(ICollision iCollision)
	{
		if(iCollision == null)
		{ 
			return; 
		}
		
		// onCollision takes precedence; notifyDestroy is raised only when onCollision has no
		// subscribers, and a null interface does nothing.
		if(onCollision != null)
		{
			onCollision(this, new ArmorArgs(iCollision));
		} 
		else if(notifyDestroy != null)
		{
			notifyDestroy(this, EventArgs.Empty);
		}
		else return;
	}

	void OnCollisionEnter(Collision collision) 
	{
		ProcessCollision(InterfaceController.GetInterface<ICollision>(collision.gameObject));
	}
	
	
	/// <summary>
	/// implementing manually because having all collision code run though one ICollision interface 
	/// while just having 'special' cases implement it themselves!
	/// </summary>
	/// <param name="other"></param>
	protected virtual void OnParticleCollision(GameObject other)
	{
		// Particle hits go through the parallax path so the other object is also notified.
		OnParallaxCollision(InterfaceController.GetInterface<ICollision>(other));
	}
}
