using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Defines a camera controller class.
/// </summary>
public class CameraController : MonoBehaviour, IUpdate
{
    /// <summary>
    /// Defines the different camera modes.
    /// </summary>
    public enum Mode
    {
        DEFAULT,
        MOVE,
        MOVETO,
        ROTATEAROUND,
        STOP
    }

    #region Variables (private)

    /// <summary>
    /// Left at its default of 0, so the viewport checks use 0..1 as the visible range.
    /// </summary>
    private readonly float negativeBorder;
    /// <summary>
    /// Extra viewport margin for ObjectOffCamera, so an object counts as off only once it is 5%
    /// past an edge, e.g. x &lt; -0.05 or x &gt; 1.05.
    /// </summary>
    private readonly float cameraBorderThreshold = 0.05f;

    private readonly float positiveBorder = 1f;

    private float rotationSpeed = 5f;

    private bool isRotating;

    private Vector3 originPos;

    #endregion

    #region Variables (public)

    public bool Move;
    public Transform RotationAxis;
    public Transform BackgroundCamera;

    public float camSpeed;

    #endregion

    #region Delegates and Events

    public event EventHandler onCameraMoved;

    #endregion
    public Transform YAxis { get; private set; }

    public Transform ZAxis { get; private set; }

    public Animation Anim { get; private set; }

    public Transform AnchorTrans { get; private set; }

    #region Functions (public)

    /// <summary>
    /// Sets the camera for the editor variables.
    /// </summary>
    public void EditorSetCamera()
    {
        YAxis = GameObject.Find("Camera(Y Movement)").transform;
        ZAxis = GameObject.Find("GameControl_Camera(Z Movement)").transform;
    }

    #endregion

    #region Functions (private)

    /// <summary>
    /// Awake is called when the script instance is being loaded.
    /// </summary>
    private void Awake()
    {
        Anim = GetComponent<Animation>();

        YAxis = GameObject.Find("Camera(Y Movement)").transform;
        ZAxis = GameObject.Find("GameControl_Camera(Z Movement)").transform;

        RotationAxis = GameObject.Find("CameraContainer(Rotation)").transform;
        AnchorTrans = GameObject.Find("CameraContainer(ObjectAnchor)").transform;
        BackgroundCamera = GameObject.Find("BackgroundCamera").transform;
    }

    /// <summary>
    /// Start is called just before any of the Update methods is called the first time.
    /// </summary>
    private void Start()
    {
        AddObj();
    }

    /// <summary>
    /// Move the camera to a given position.
    /// </summary>
    public void MoveCameraToPosition(Transform newPosition)
    {
        StopCamera();

        // Started by name so StopCoroutine("MoveCam") in DefaultCam can stop it; a string-started
        // coroutine takes one argument only.
        StartCoroutine("MoveCam", newPosition);
    }

    /// <summary>
    /// Uses Lerp to move the camera slowly over a given time to a given position.
    /// </summary>
    /// <param name="newPosition">New position</param>
    /// <returns></returns>
    private IEnumerator MoveCam(Transform newPosition)
    {
        var t = 0f;
        // Rate 1/3 makes t reach 1 after about three seconds of frame time.
        var r = 1f/3f;
        var startY = YAxis.localPosition;
        var startZ = ZAxis.position;

        // Only the Y of the target is used here; X is pinned to 0 and Z is handled by ZAxis
        // separately.
        var targetPos = new Vector3(0f, newPosition.position.y, 0); //Let the position of the container object represent the player position

        // The last step can overshoot t past 1; Vector3.Lerp clamps t, so the final position is
        // the target.
        while (t < 1f)
        {
            t += Time.deltaTime*r;

            YAxis.localPosition = Vector3.Lerp(startY, targetPos, t);
            ZAxis.position = Vector3.Lerp(startZ, new Vector3(0f, 0f, newPosition.position.z), t);

            yield return null;
        }

        // Raised only when the move runs to the end; a stopped coroutine never fires it.
        if (onCameraMoved != null)
            onCameraMoved(this, EventArgs.Empty);

    }

    /// <summary>
    /// Rotates the camera with a given speed around a given point.
    /// </summary>
    public void RotateCameraAroundPosition(Transform rotationPoint, float rotationSpeed)
    {
        StopCamera();

        this.rotationSpeed = rotationSpeed;
        // Started by name so DefaultCam, and the next call here, can stop it with
        // StopCoroutine("RotateCam").
        StopCoroutine("RotateCam");
        StartCoroutine("RotateCam", rotationPoint);
    }

    /// <summary>
    /// Rotates the camera around a given pivot position
    /// </summary>
    /// <param name="rotationPoint">Pivot point</param>
    /// <returns></returns>
    private IEnumerator RotateCam(Transform rotationPoint)
    {
        isRotating = true;
        // The pivot's X scale sign picks the rotation direction; a scale of 0 makes no rotation.
        var direction = rotationPoint.localScale.x*(-1);
        // Runs until stopped by name; nothing else ends this loop.
        while (true)
        {
            BackgroundCamera.RotateAround(BackgroundCamera.position, Vector3.up, rotationSpeed*Time.deltaTime*direction);
            RotationAxis.RotateAround(rotationPoint.position, Vector3.up, rotationSpeed*Time.deltaTime*direction);
            yield return null;
        }
    }

    public void DefaultCamera(Transform newPosition)
    {
        StartCoroutine(DefaultCam(newPosition));
    }

    /// <summary>
    /// Stops move and rotation first so they do not fight the lerps below, then locks controls and
    /// weapons for about three seconds while the rig returns to identity.
    /// </summary>
    private IEnumerator DefaultCam(Transform newPosition)
    {
        //Disable movement and rotation coroutines
        StopCoroutine("MoveCam");
        StopCoroutine("RotateCam");
        isRotating = false;
        // Started by reference, not by name, so a later StopCoroutine("MoveCam") does not stop
        // this move.
        StartCoroutine(MoveCam(newPosition));

        Singleton.GetInput().ControlsClear = false;
        Singleton.GetPlayershipCS().WeaponsClear(false);

        Singleton.GetPlayershipCS().PlaySequence(PlayershipCS.PlayerSequence.PLAYERFIGHTERROTATIONOUTRO);

        float r = 1f / 3f;
        float t = 0f;

        var StartPosRotAxis = RotationAxis.localPosition;
        var StartDirRotAxis = RotationAxis.rotation;
        var StartDirBGCam = BackgroundCamera.rotation;

        while (t < 1f)
        {
            t += Time.deltaTime * r;

            RotationAxis.localPosition = Vector3.Lerp(StartPosRotAxis, Vector3.zero, t);
            BackgroundCamera.rotation = Quaternion.Slerp(StartDirBGCam, Quaternion.identity, t);
            RotationAxis.rotation = Quaternion.Slerp(StartDirRotAxis, Quaternion.identity, t);
            yield return null;
        }

        Singleton.GetInput().ControlsClear = true;
        Singleton.GetPlayershipCS().WeaponsClear(true);

        // Forward scrolling resumes only after the rig is fully reset.
        Move = true;
    }

    /// <summary>
    /// Starts camera movement to game player direction.
    /// </summary>
    public void MoveCamera()
    {
        Move = true;
    }

    /// <summary>
    /// Stops the camera movement.
    /// </summary>
    public void StopCamera()
    {
        Move = false;
    }

    #endregion

    /// <summary>
    /// Determines if the current update object is active in hierarchy.
    /// </summary>
    public bool IsActive()
    {
        return gameObject.activeInHierarchy;
    }

    /// <summary>
    /// Will be called from the object upon anything in the constructor, Start or awake.
    /// </summary>
    public void AddObj()
    {
        UpdateController.AddToUpdate(this);
    }

    /// <summary>
    /// Updates the object every frame.
    /// </summary>
    public void UpdateObj()
    {
        if (Move)
        {
            ZAxis.Translate(Vector3.forward*Time.deltaTime*camSpeed);
            // The background scrolls at a fixed 0.04 units per second, independent of camSpeed.
            BackgroundCamera.Translate(Vector3.up*Time.deltaTime*0.04f);
        }
    }


    /// <summary>
    /// Determines if an object is off the camera area.
    /// </summary>
    public bool ObjectOffCamera(Transform obj)
    {
        var pos = Camera.main.WorldToViewportPoint(obj.position);

        // Uses the widened bounds, so there is a band near the edges where an object is neither on
        // nor off camera.
        return pos.x < negativeBorder - cameraBorderThreshold || pos.x > positiveBorder + cameraBorderThreshold || pos.y < negativeBorder - cameraBorderThreshold || pos.y > positiveBorder + cameraBorderThreshold;
    }

    /// <summary>
    /// Determines if an object is on the camera area.
    /// </summary>
    public bool ObjectOnCamera(Transform obj)
    {
        var pos = Camera.main.WorldToViewportPoint(obj.position);

        // Strict bounds with no margin; exactly on an edge counts as not on camera.
        return pos.x > negativeBorder && pos.x < positiveBorder && pos.y > negativeBorder && pos.y < positiveBorder;
    }

    /// <summary>
    /// OnDrawGizmos is called when all objects are being rendered.
    /// </summary>
    private void OnDrawGizmos()
    {
        Gizmos.DrawLine(new Vector3(0f, 40f, 0f), new Vector3(0f, 40f, 1200f));
        Gizmos.DrawLine(new Vector3(45f, -20f, 0f), new Vector3(45f, -20f, 1200f));
        Gizmos.DrawLine(new Vector3(-45f, -20f, 0f), new Vector3(-45f, -20f, 1200f));
        Gizmos.color = Color.red;
        Gizmos.DrawWireCube(transform.position, new Vector3(80f, 5f, 45f));

        Gizmos.color = Color.yellow;
        Gizmos.DrawWireCube(new Vector3(0f, 0f, 600f), new Vector3(60f, 5f, 1200f));

        Gizmos.color = Color.blue;
        Gizmos.DrawWireCube(transform.position, new Vector3(80f, 5f, 45f));
    }
}
