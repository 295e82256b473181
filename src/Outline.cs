/*
 * An outline object that starts hidden. It shows on container activation unless its layer is 11 or
 * 12, and ShowOutline makes it visible regardless of layer.
 */
using UnityEngine;

public class Outline : MonoBehaviour, IObjectComponent, IInitialize {
	public void Initialize() {
		gameObject.SetActive(false);
	}
	
	public void ActivateObjectComponent() {
		if(gameObject.layer == 11 || gameObject.layer == 12)
			gameObject.SetActive(false);
		else
			gameObject.SetActive(true);
	}
	
	public void ShowOutline() {
		gameObject.SetActive(true);
	}
	
	public void DeactivateObjectComponent() {
		gameObject.SetActive(false);
	}
}
