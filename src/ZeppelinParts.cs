/*
 * Records the part's parent and local pose at Initialize, then on each activation re-enables the
 * part and restores that parent and pose; deactivation does nothing.
 */
using UnityEngine;

public class ZeppelinParts : MonoBehaviour, IObjectComponent, IInitialize {
	private Vector3 pos;
	private Quaternion rot;
	private Transform Trans;
	private Transform ParentTrans;

	public void Initialize() {
		Trans = transform;
		ParentTrans = Trans.parent.transform;
		pos = Trans.localPosition;
		rot = Trans.localRotation;
	}

	public void ActivateObjectComponent() {
		gameObject.SetActive(true);
		Trans.parent = ParentTrans;
		Trans.localPosition = pos;
		Trans.localRotation = rot;
	}

	public void DeactivateObjectComponent() {
	}
}
