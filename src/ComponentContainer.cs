/*
 * Base container that gathers an object's child components once and switches them on and off
 * together. Initialize caches the transform, hands barrel points to weapon modules, collects
 * visibility checks, object components, animations and colliders, then hooks the DestroyAS and
 * Armor events. Initialize must therefore run before any activate or deactivate call uses those
 * lists. Visibility checks report back through IsVisible and IsInvisible: the first visibility
 * activates the container, and losing sight on every check destroys it. DestructionFlag makes
 * Destroy run once until OnEnable clears it for reuse.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(DestroyAS))]
public class ComponentContainer : MonoBehaviour, IInitialize {

	#region Components
	public Transform Trans {
		get;
		private set;
	}
	#endregion

	#region Properties
	public Animation anim;
	public bool VisibilityFlag {
		get;
		private set;
	}
	public bool DestructionFlag {
		get;
		private set;
	}
	public float CollisionDamage;
	#endregion

	#region Lists
	List<IObjectComponent> objectComponents;
	List<VisibilityCheck> visibilityChecks;
	List<Animation> animations;
	protected List<Collider> colliders;
	#endregion
	protected bool CanDespawn;

	public virtual void Initialize () {
		Trans = gameObject.transform;
		if(anim == null) {
			anim = GetComponent<Animation>();
		}
		SetModules();
		InitComponents ();
		LinkEvents ();
	}
	
	void InitComponents () {
		// Inactive children are included, and each check is pointed at this object so its messages
		// arrive here.
		visibilityChecks = new List<VisibilityCheck> (GetComponentsInChildren<VisibilityCheck> (true));
		visibilityChecks.ForEach (delegate(VisibilityCheck v) {
			v.objectToCall = gameObject;
		});
		
		objectComponents = new List<IObjectComponent> (InterfaceController.GetInterfaces<IObjectComponent>	(gameObject));
		animations = new List<Animation> (GetComponentsInChildren<Animation> (true));
		colliders = new List<Collider> (GetComponentsInChildren<Collider> (true));
	}

	void SetModules() {
		List<WeaponModule> modules = new List<WeaponModule>(GetComponentsInChildren<WeaponModule>(true));
		List<BarrelPoint> barrelPoints = new List<BarrelPoint>(GetComponentsInChildren<BarrelPoint>(true));
		modules.ForEach(delegate(WeaponModule w) {
			// Every module on the object or its children gets the full list of barrel points and
			// is enabled.
			w.SetBarrels(barrelPoints);
			w.CanUse = true;
		});
	}

	
	void LinkEvents () {
		DestroyAS ds = GetComponent<DestroyAS> ();
		if (ds != null) ds.destroy += delegate (object sender, System.EventArgs args) {
			Destroy (sender, args);
		};
		
		Armor a = GetComponent<Armor>();
		// Collision receivers take the armor's maximum hitpoints when armor exists, otherwise the
		// CollisionDamage field.
		float tempHp = 0;
		if(a != null) {
			a.onDestroy += delegate (object sender, System.EventArgs args) {
				Deactivate (sender, args);
			};
			tempHp = a.maxHitpoints;
		} else {
			tempHp = CollisionDamage;
		}
		CollisionReciever[] crs = GetComponentsInChildren<CollisionReciever>(true);
		foreach(CollisionReciever cR in crs) {
			cR.CollisionDamage = tempHp;
		}

	}
	
	void OnEnable () {
		DestructionFlag = false;
	}
	
	public virtual void ActivateContainer () {
		DestructionFlag = false;
		for(int i = 0; i < animations.Count; i++) {
			animations[i].enabled = true;
		}
		for(int i = 0; i < objectComponents.Count; i++) {
			objectComponents[i].ActivateObjectComponent ();
		}

	}

	public virtual void DeactivateContainer () {
		for(int i = 0; i < animations.Count; i++) {
			animations[i].Stop();
			animations[i].enabled = false;
		}
		for(int i = 0; i < objectComponents.Count; i++) {
			objectComponents[i].DeactivateObjectComponent ();
		}
	}


	#region Defaultmethods
	public virtual void SetOrders(OrderArgs args) {

	}

	public virtual void Deactivate (object sender, System.EventArgs args) {
		DeactivateContainer();
	}
	
	/// <summary>
	/// The flag is set before deactivating, so a second Destroy call, from DestroyAS or
	/// IsInvisible, does nothing until OnEnable resets it.
	/// </summary>
	public virtual void Destroy (object sender, System.EventArgs args) {
		if(!DestructionFlag) {
			DestructionFlag = true;
			VisibilityFlag = false;
			this.DeactivateContainer();
			gameObject.SetActive(false);
		}
	}
	
	protected virtual void IsVisible () {
		if(!VisibilityFlag) {
			VisibilityFlag = true;
			this.ActivateContainer();
		}
	}
	
	protected virtual void IsInvisible () {
		// Destroys only when no visibility check reports a visible renderer; an empty list counts
		// as invisible.
		if(!Visibility()) {
			this.Destroy(this, System.EventArgs.Empty);
		}
	}
	private bool Visibility () {
		for(int i = 0 ; i < visibilityChecks.Count; i++) {
			if(visibilityChecks[i].IsVisible) {
				return true;
			}
		}
		return false;
	}
	#endregion
}
