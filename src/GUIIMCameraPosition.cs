/*
 * Marks a camera waypoint for one GUI state. GUIIMCamera matches CameraPosition and moves to
 * CachedTransform, which Awake sets.
 */
using UnityEngine;

public class GUIIMCameraPosition : MonoBehaviour 
{
	[SerializeField]
	private GUICS.GUIState mPosition;
	public Transform CachedTransform;

	public GUICS.GUIState CameraPosition
	{
		get
		{
			return mPosition;
		}
	}

	void Awake()
	{
		CachedTransform = transform;
	}
}
