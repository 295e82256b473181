/*
 * When started, issues the camera controller command chosen by mode, with this object's transform
 * as target or pivot where the mode needs one. It sets movingFinished when the controller next
 * reports that the camera moved.
 */
using UnityEngine;
using System;

public class CameraEvent : MonoBehaviour, IEvent {

    public bool movingFinished { get; private set; }
    public bool TriggerFlag { get; private set; }

    public CameraController.Mode mode;
    public float rotationSpeed = 5;

    public void StartEvent()
    {
        // Subscribed once however often the event starts; CameraMoved unsubscribes again.
        Singleton.GetCameraController().onCameraMoved -= CameraMoved;
        Singleton.GetCameraController().onCameraMoved += CameraMoved;
        // STOP and MOVE ignore the transform; the other modes pass it, and ROTATEAROUND also
        // passes rotationSpeed.
        switch (mode)
        {
            case CameraController.Mode.STOP:
                Singleton.GetCameraController().StopCamera();
                break;
            case CameraController.Mode.MOVE:
                Singleton.GetCameraController().MoveCamera();
                break;
            case CameraController.Mode.MOVETO:
                Singleton.GetCameraController().MoveCameraToPosition(transform);
                break;
            case CameraController.Mode.ROTATEAROUND:
                Singleton.GetCameraController().RotateCameraAroundPosition(transform, rotationSpeed);
                break;
            case CameraController.Mode.DEFAULT:
                Singleton.GetCameraController().DefaultCamera(transform);
                break;
        }
    }

    /// <summary>
    /// The first camera-moved notification sets this flag, which is never reset, so no later one
    /// is listened to.
    /// </summary>
    void CameraMoved(object sender, EventArgs e)
    {
        movingFinished = true;
        Singleton.GetCameraController().onCameraMoved -= CameraMoved;
    }

    /// <summary>
    /// This is an editor-only aid: a yellow line links the event to its parent, and it is drawn
    /// only when a parent exists.
    /// </summary>
    void OnDrawGizmos()
    {
        Gizmos.color = Color.yellow;
        if (transform.parent != null)
            Gizmos.DrawLine(transform.position, transform.parent.position);
    }
}
