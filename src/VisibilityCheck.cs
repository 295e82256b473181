/*
 * Forwards renderer visibility changes to objectToCall as IsVisible and IsInvisible messages.
 * Deactivation sets ignoreVisibility so that leaving view sends nothing, and enabling clears it
 * again. On layer 24, and on enable for objects tagged Projectile, TimeCheck polls every 2 seconds
 * and sends IsInvisible only once the renderer is no longer visible.
 */
using UnityEngine;
using System.Collections;

public class VisibilityCheck : MonoBehaviour, IObjectComponent, IInitialize {

	public bool NotToBeUsed;

	public bool IsVisible {
		get {
			if (rend != null) {
				return rend.isVisible;
			} else {
				return false;
			}
		}
	}
	private Renderer rend;
	public GameObject objectToCall {
		get;
		set;
	}
	private bool ignoreVisibility;
	private bool timeCheckOnEnable;

	public void Initialize() {
		rend = GetComponent<Renderer>();
		// Without a target, messages go to this object itself and a warning is logged.
		if(objectToCall == null) {
			Debug.LogWarning("Kein 'ObjectToCall' eingestellt im " + this.GetType().ToString() + " an " + gameObject.name + "! Nachricht wird an sich selbst geschickt!");
			objectToCall = gameObject;
		}
		if(gameObject.tag == "Projectile") {
			timeCheckOnEnable = true;
		}
	}

	public void ActivateObjectComponent() {
		ignoreVisibility = false;
	}

	public void DeactivateObjectComponent() {
		ignoreVisibility = true;
	}

	private void OnEnable() {
		ignoreVisibility = false;
		if(timeCheckOnEnable) {
			StartCoroutine(TimeCheck());
		}
	}

	private void OnBecameVisible() {
		if(!NotToBeUsed) {
			// NotToBeUsed suppresses only the visible message; invisible messages still go out.
			if(objectToCall != null && objectToCall.activeInHierarchy) {
				objectToCall.SendMessage("IsVisible", SendMessageOptions.DontRequireReceiver);
			}
		}

	}

	private void OnBecameInvisible() {
		if(gameObject.layer != 24) {
			if(!ignoreVisibility) {
				if(objectToCall != null && objectToCall.activeInHierarchy) {
					objectToCall.SendMessage("IsInvisible", SendMessageOptions.DontRequireReceiver);
				}
			}
		} else {
			if(!ignoreVisibility) {
				if(objectToCall != null && objectToCall.activeInHierarchy) {
					StartCoroutine(TimeCheck());
				}
			}
		}
	}

	/// <summary>
	/// For example, a renderer that stays visible for 5 seconds is rechecked at 2, 4 and 6 seconds,
	/// and the message is sent at 6 unless ignoreVisibility was set meanwhile.
	/// </summary>
	IEnumerator TimeCheck() {
		yield return new WaitForSeconds(2);
		while(IsVisible) {
			yield return new WaitForSeconds(2);
		}
		if(!ignoreVisibility) {
			if(objectToCall != null && objectToCall.activeInHierarchy) {
				objectToCall.SendMessage("IsInvisible", SendMessageOptions.DontRequireReceiver);
			}
		}
	}


}
