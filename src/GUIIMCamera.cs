/*
 * Single scene camera that glides between per-state waypoints over 1.25 seconds. It uses spherical
 * interpolation for both position and rotation. A state with no waypoint falls back to Origin. The
 * same component also toggles scene lights by GUI state. Awake sets the static instance, so the
 * static methods need it to have run first.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GUIIMCamera : MonoBehaviour 
{
	public static GUIIMCamera sCamera;

	public Transform Origin;
	public Transform CameraToMove;
	public Transform BackgroundCamera;
	
	private const float mTimeInSeconds = 1.25f;
	
	private List<GUIIMCameraPosition> mCameraPositions;
	/// <summary>
	/// Nullable so the first MoveCamera always moves, since null equals no state.
	/// </summary>
	private GUICS.GUIState? currentCameraPosition;

    public Light[] lights;

    private void Awake()
	{
		sCamera = this;
		mCameraPositions = new List<GUIIMCameraPosition>(GetComponentsInChildren<GUIIMCameraPosition>());
	}

	private Transform GetCameraPosition(GUICS.GUIState newPosition)
	{
        // Waypoints are GUIIMCameraPosition children gathered in Awake; the first match wins.
        GUIIMCameraPosition gcp = sCamera.mCameraPositions.FirstOrDefault(cp => cp.CameraPosition == newPosition);
        if (gcp == null)
        {
            return sCamera.Origin;
        }
        else
        {
            return gcp.CachedTransform;
        }
	}

    public static void SwitchLights(GUICS.GUIState state)
    {
        // Lights change only when the loaded level index is 11; they are on for BAY1 and BAY2 and
        // off for every other state.
        if (Application.loadedLevel == 11)
        {
            if (state == GUICS.GUIState.BAY1 || state == GUICS.GUIState.BAY2)
            {
                for (int i = 0; i < sCamera.lights.Length; i++)
                {
                    sCamera.lights[i].enabled = true;
                }
            }
            else
            {
                for (int i = 0; i < sCamera.lights.Length; i++)
                {
                    sCamera.lights[i].enabled = false;
                }
            }
        }
    }

	public static void MoveCamera(GUICS.GUIState newPosition)
	{
		// Requesting the current state again does nothing, so a running move is not restarted.
		if (sCamera.currentCameraPosition == newPosition)
		{
			return;
		}
		sCamera.currentCameraPosition = newPosition;
		// A move still running is stopped, so only one writes the camera.
		sCamera.StopAllCoroutines();
		sCamera.StartCoroutine(sCamera.MoveToPosition(sCamera.GetCameraPosition(newPosition), mTimeInSeconds));
	}

    /// <summary>
    /// currentCameraPosition is cleared, so a MoveCamera to the last recorded state moves again.
    /// </summary>
    public static void ResetCameraPosition(Transform destination)
    {
        sCamera.currentCameraPosition = null;
        SkipCameraMovement(destination);
    }

    public static void SkipCameraMovement(Transform destination)
    {
        sCamera.StopAllCoroutines();
        sCamera.StartCoroutine(sCamera.MoveToPosition(destination, 0));
    }

	private IEnumerator MoveToPosition(Transform destination, float timeInSeconds = mTimeInSeconds)
	{
		Vector3 startPosition = CameraToMove.position;
		Quaternion startRotation = CameraToMove.rotation;

		float t = 0.0f;
		// A zero duration gives an infinite rate, so t passes 1 on the first frame and the clamped
		// Slerp snaps straight to the destination.
		float r = 1 / timeInSeconds;
		
		while (t < 1.0f)
		{
			// At 60 frames per second with 1.25 seconds, t grows by about 0.0133 per frame and
			// reaches 1 after about 75 frames.
			t += Time.deltaTime * r;
			CameraToMove.position = Vector3.Slerp(startPosition, destination.position, t);
			CameraToMove.rotation = Quaternion.Slerp(startRotation, destination.rotation, t);
			yield return null;
		}
	}
}
