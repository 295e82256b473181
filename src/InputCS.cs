/*
 * Moves this object within its parent's plane and banks a child model according to a saved control
 * scheme. Awake finds the GUI camera and player container by tag and the joystick by type. Start
 * applies the saved scheme and hooks camera movement so the movable bounds are recalculated. Each
 * Update, while ControlsClear is true, keyboard axes move the object through BoundCheck, then the
 * active scheme runs. The two touch schemes follow one steering finger held in steerFinger, while
 * Tilt and Joystick smooth dir and end in BoundCheck again. BoundCheck stops motion past the
 * bounds, banks the model and translates.
 */
using UnityEngine;
using System;

/// <summary>
/// C# Version of Input Script.
/// </summary>
public class InputCS : MonoBehaviour, IInput
{
    #region Parameters

    /// <summary>
    /// The child whose local rotation is banked up to 55 degrees about the forward axis; the
    /// position that moves is this component's own transform.
    /// </summary>
    public Transform model;
    /// <summary>
    /// Any value set here is replaced in Awake by the Joystick found there, which may be null;
    /// ChangeControls shows its object only for the JOYSTICK scheme.
    /// </summary>
    public Joystick joystick;

    /// <summary>
    /// Cached own transform; the touch schemes map finger positions into its parent's local space
    /// and write its localPosition.
    /// </summary>
    private Transform Trans;
    /// <summary>
    /// Taken from the camera controller in Start; its world height is the depth passed to
    /// ViewportToWorldPoint when the bounds are computed.
    /// </summary>
    private Transform yAxis;
    /// <summary>
    /// The bounds are converted into this transform's local space and then compared with
    /// Trans.localPosition in BoundCheck and Relative.
    /// </summary>
    private Transform playerContainer;
    private Camera camera, guiCamera;

    /// <summary>
    /// fingerId of the touch that currently steers, or -1 when no finger does; a touch can claim
    /// steering only while this is -1.
    /// </summary>
    private int steerFinger;
    /// <summary>
    /// The steering finger whose offset Relative has captured; when it differs from steerFinger,
    /// the next Moved touch recaptures the offset.
    /// </summary>
    private int lastSteerFinger;
    /// <summary>
    /// Distance added to the finger's local z in Absolute, so the ship sits ahead of the finger
    /// rather than under it.
    /// </summary>
    private float absoluteOffset;

    private Ray ray;
    private RaycastHit rayHit;
    /// <summary>
    /// Layer mask with only layer 10 set (1 &lt;&lt; 10 = 1024); a touch whose GUI-camera ray hits
    /// that layer within 10 units never steers.
    /// </summary>
    private LayerMask mask;
    private Touch currentTouch;

    Vector2 delta;
    /// <summary>
    /// dir persists between frames, so Tilt and Joystick ease from its current value, which
    /// keyboard input has already set this frame. boundMin and boundMax hold the movable area in
    /// container-local space.
    /// </summary>
    Vector3 dir, boundMin, boundMax;
    /// <summary>
    /// Scratch vectors for the touch schemes: the finger in parent-local space, the ship-to-finger
    /// offset kept during a relative drag, and the target local position.
    /// </summary>
    Vector3 currentTouchPosition, offset, newPos;
    Quaternion newRotation;

    // Interface
    public bool ControlsClear { get; set; }

    
    /// <summary>
    /// Selects the branch in Update; set through ChangeControls so the steering state is reset with
    /// it. A value outside the four handled cases leaves only keyboard movement.
    /// </summary>
    public ControlSettingsButton.Control Control { get; set; }

    #endregion
   
    #region Methods - MonoBehaviour

    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake()
    {
        absoluteOffset = 7.5f;

		// Either tagged object may be absent, leaving guiCamera or playerContainer null; the touch
		// schemes use guiCamera and CameraMoved uses playerContainer.
		GameObject guiCameraGO = GameObject.FindGameObjectWithTag("GUICamera");
		GameObject playerContainerGO = GameObject.FindGameObjectWithTag("PlayerContainer");
		
		if(guiCameraGO != null)
			guiCamera = guiCameraGO.GetComponent<Camera>();
		
		if(playerContainerGO != null)
			playerContainer = playerContainerGO.transform;
		
        // FindObjectOfType returns an active loaded Joystick or null, so any Inspector value is
        // not kept.
        joystick = FindObjectOfType(typeof(Joystick)) as Joystick;
        // The camera tagged MainCamera projects finger positions into the world and defines the
        // bounds.
        camera = Camera.main;
        Trans = transform;
        mask = 1 << 10;
    }

    /// <summary>
    /// Start this instance.
    /// </summary>
    void Start()
    {
        // Start runs after every Awake, so joystick has already been looked up when ChangeControls
        // shows or hides it.
        ChangeControls(Singleton.GetXMLAS().SaveGame.Control);

        // Without a camera controller the bounds are never computed and stay at zero.
        if (Singleton.GetCameraController() != null)
        {
            yAxis = Singleton.GetCameraController().YAxis;
            // The bounds are recomputed on every camera move; the direct call below computes them
            // once now, since no move event may have fired yet.
            Singleton.GetCameraController().onCameraMoved += ((sender, e) => CameraMoved(sender, e));
            CameraMoved(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Recalculates the moveable area when the camera moved.
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">Event arguments.</param>
    private void CameraMoved(object sender, EventArgs e)
    {
        // Calculate moveable area
        boundMin = camera.ViewportToWorldPoint(new Vector3(0.05f, 0.05f, yAxis.position.y));
        // Viewport points (0.05, 0.05) and (0.95, 0.95) leave a 5% margin on each screen edge, at
        // a depth from the camera equal to yAxis's world height; both corners are then expressed
        // in the container's local space.
        boundMax = camera.ViewportToWorldPoint(new Vector3(0.95f, 0.95f, yAxis.position.y));
        boundMin = playerContainer.InverseTransformPoint(boundMin);
        boundMax = playerContainer.InverseTransformPoint(boundMax);
    }
    #endregion

    #region Methods - Normal

    /// <summary>
    /// Resets the values when control scheme changes.
    /// Avoids buggy behaviour.
    /// </summary>
    private void ResetValues()
    {
        // -1 marks that no finger steers, so the first touch after a scheme change starts a fresh
        // claim; zeroing dir keeps Tilt and Joystick from easing out of an old value.
        steerFinger = -1;
        lastSteerFinger = -1;
        offset = Vector3.zero;
        newPos = Vector3.zero;
        currentTouchPosition = Vector3.zero;
        delta = Vector2.zero;
        dir = Vector3.zero;
    }
    /// <summary>
    /// Changes the control preset.
    /// </summary>
    public void ChangeControls(ControlSettingsButton.Control control)
    {
        // The reset comes first so the new scheme never reads steering state left by the previous
        // one.
        ResetValues();
        Control = control;

        if (joystick != null)
        {
            if (control == ControlSettingsButton.Control.JOYSTICK)
            {
                joystick.gameObject.SetActive(true);
            }
            else
            {
                joystick.gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Update this instance.
    /// </summary>
    public void Update()
    {
        if (ControlsClear)
        {
            // Keyboard axes are read in every scheme; normalizing keeps diagonals from being
            // faster, e.g. (1, 0, 1) becomes about (0.707, 0, 0.707). BoundCheck moves the object
            // by this, and Tilt and Joystick then ease dir from it and move a second time in the
            // same frame.
            dir.x = Input.GetAxisRaw("Horizontal");
            dir.z = Input.GetAxisRaw("Vertical");
            dir.Normalize();
            BoundCheck();
            // Then the saved control scheme steers.
            switch (Control)
            {
                case ControlSettingsButton.Control.TOUCHABSOLUTE: Absolute(); break;
                case ControlSettingsButton.Control.TOUCHRELATIVE: Relative(); break;
                case ControlSettingsButton.Control.TILT: Tilt(); break;
                case ControlSettingsButton.Control.JOYSTICK: Joystick(); break;
            }
        }
    }

    /// <summary>
    /// Absolute movement.
    /// </summary>
    private void Absolute()
    {
        if (Input.touchCount > 0)
        {
            // Each touch is checked every frame. One whose ray misses the GUI layer claims
            // steering if it is free, and the steering finger gives it up when its ray hits the
            // GUI layer.
            for (int i = 0; i < Input.touchCount; i++)
            {
                currentTouch = Input.GetTouch(i);
                ray = guiCamera.ScreenPointToRay(currentTouch.position);

                if (!Physics.Raycast(ray, 10f, mask))
                {
                    if (steerFinger == -1)
                    {
                        steerFinger = currentTouch.fingerId;
                    }
                }
                else
                {
                    if (currentTouch.fingerId == steerFinger)
                    {
                        steerFinger = -1;
                    }
                }

                // Only the steering finger moves the ship; each other touch calls ResetRotation,
                // so with several fingers down the model can be eased toward a bank and back
                // within one frame.
                if (currentTouch.fingerId == steerFinger)
                {
                    if (currentTouch.phase == TouchPhase.Moved)
                    {
                        // The finger is projected at a depth equal to the camera's world height
                        // and mapped into the parent's local space. The target keeps the current
                        // height, with absoluteOffset added to z. With realTime 0.02 the factor is
                        // 0.1, so the ship closes 10% of the gap this frame. No clamp to the
                        // bounds is applied here.
                        currentTouchPosition = camera.ScreenToWorldPoint(new Vector3(currentTouch.position.x, currentTouch.position.y, camera.transform.position.y));
                        currentTouchPosition = Trans.parent.InverseTransformPoint(currentTouchPosition);
                        newPos.x = currentTouchPosition.x;
                        newPos.y = Trans.localPosition.y;
                        newPos.z = currentTouchPosition.z + absoluteOffset;

                        Trans.localPosition = Vector3.Lerp(Trans.localPosition, newPos, UpdateController.realTime * 5);
                        // Banks by the sign of the finger's horizontal movement this frame.
                        RotateLeftRight(currentTouch.deltaPosition.normalized.x);
                    }
                    else if (currentTouch.phase == TouchPhase.Stationary)
                    {
                        currentTouchPosition = camera.ScreenToWorldPoint(new Vector3(currentTouch.position.x, currentTouch.position.y, camera.transform.position.y));
                        currentTouchPosition = Trans.parent.InverseTransformPoint(currentTouchPosition);
                        newPos.x = currentTouchPosition.x;
                        newPos.y = Trans.localPosition.y;
                        newPos.z = currentTouchPosition.z + absoluteOffset;
                        // A ship within 0.5 units of its place ahead of a stationary finger is
                        // treated as arrived, so it stops and levels out instead of jittering.
                        if (Vector3.Distance(Trans.localPosition, newPos) > 0.5f)
                        {
                            Trans.localPosition = Vector3.Lerp(Trans.localPosition, newPos, UpdateController.realTime * 5);
                            RotateLeftRight(currentTouch.deltaPosition.normalized.x);
                        }
                        else
                        {
                            ResetRotation();
                        }
                    }
                    else if (currentTouch.phase == TouchPhase.Canceled || currentTouch.phase == TouchPhase.Ended)
                    {
                        // Freeing steerFinger lets another touch claim steering on a later frame.
                        ResetRotation();
                        steerFinger = -1;
                    }
                }
                else
                {
                    ResetRotation();
                }
            }
        }
        else
        {
            // With no touches, steering is released and the model levels out.
            steerFinger = -1;
            ResetRotation();
        }
    }
    /// <summary>
    /// Relative movement.
    /// </summary>
    private void Relative()
    {
        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                currentTouch = Input.GetTouch(i);
                ray = guiCamera.ScreenPointToRay(currentTouch.position);

                #region Input Detection
                // The steering finger is claimed and released as in Absolute.
                if (!Physics.Raycast(ray, 10, mask))
                {
                    #region New Touch
                    if (steerFinger == -1)
                    {
                        // New Touch
                        steerFinger = currentTouch.fingerId;
                    }
                    #endregion
                }
                else
                {
                    if (currentTouch.fingerId == steerFinger)
                    {
                        steerFinger = -1;
                    }
                }
                #endregion

                if (currentTouch.fingerId == steerFinger)
                {
                    // On touch-down the ship-to-finger offset is stored, so the ship then moves by
                    // the finger's travel instead of jumping under it. Example: ship at x = 2 and
                    // finger at x = -1 give offset.x = 3; when the finger reaches x = 0 the target
                    // is x = 3, clamped to the bounds.
                    if (currentTouch.phase == TouchPhase.Began)
                    {
                        currentTouchPosition = camera.ScreenToWorldPoint(new Vector3(currentTouch.position.x, currentTouch.position.y, camera.transform.position.y));
                        currentTouchPosition = Trans.parent.InverseTransformPoint(currentTouchPosition);
                        offset = Trans.localPosition - currentTouchPosition;
                        lastSteerFinger = steerFinger;
                    }
                    else if (currentTouch.phase == TouchPhase.Moved)
                    {
                        currentTouchPosition = camera.ScreenToWorldPoint(new Vector3(currentTouch.position.x, currentTouch.position.y, camera.transform.position.y));
                        currentTouchPosition = Trans.parent.InverseTransformPoint(currentTouchPosition);

                        // A finger that claims steering while already moving produces no Began
                        // phase here, so its offset is captured on its first Moved frame.
                        if (lastSteerFinger != steerFinger)
                        {
                            lastSteerFinger = steerFinger;
                            offset = Trans.localPosition - currentTouchPosition;
                        }

                        newPos.x = Mathf.Clamp(currentTouchPosition.x + offset.x, boundMin.x, boundMax.x);
                        newPos.z = Mathf.Clamp(currentTouchPosition.z + offset.z, boundMin.z, boundMax.z);
                        newPos.y = Trans.localPosition.y;
                        // Factor 25 makes the relative drag follow far more tightly than
                        // Absolute's 5. From realTime 0.04 upward it reaches the target in one
                        // frame, because Lerp clamps its factor at 1.
                        Trans.localPosition = Vector3.Lerp(Trans.localPosition, newPos, UpdateController.realTime * 25);
                        RotateLeftRight(currentTouch.deltaPosition.normalized.x);
                    }
                    else if (currentTouch.phase == TouchPhase.Stationary)
                    {
                        // A resting finger only levels the model; the position is left as it is.
                        ResetRotation();
                    }
                    else if (currentTouch.phase == TouchPhase.Ended || currentTouch.phase == TouchPhase.Canceled)
                    {
                        steerFinger = -1;
                    }
                }
                else
                {
                    ResetRotation();
                }
            }
        }
        else
        {
            // Clearing lastSteerFinger as well makes the next steering finger capture its own
            // offset.
            steerFinger = -1;
            lastSteerFinger = -1;
            ResetRotation();
        }
    }
    /// <summary>
    /// Tilt movement.
    /// </summary>
    private void Tilt()
    {
        #region Movement Y-Direction
        // Forward tilt uses acceleration y with a dead zone from -0.65 to -0.45. For example, y =
        // -0.25 targets dir.z = 0.2, y = -0.85 targets -0.2, and y = -0.55 lets SlowDownZ ease
        // dir.z toward zero.
        if (Input.acceleration.y > -0.45f)
        {
            dir.z = Mathf.Lerp(dir.z, Input.acceleration.y + 0.45f, UpdateController.realTime * 25);
        }
        else if (Input.acceleration.y < -0.65f)
        {
            dir.z = Mathf.Lerp(dir.z, Input.acceleration.y + 0.65f, UpdateController.realTime * 25);
        }
        else
        {
            SlowDownZ();
        }
        #endregion

        #region Movement X-Direction
        // Sideways tilt has a dead zone of 0.05 on either side of zero; outside it, dir.x eases
        // toward acceleration x.
        if (Mathf.Abs(Input.acceleration.x) > 0.05f)
        {
            dir.x = Mathf.Lerp(dir.x, Input.acceleration.x, UpdateController.realTime * 25);
        }
        else
        {
            SlowDownX();
        }
        #endregion

        // Scaling by 1.5 and then capping the length at 1 makes moderate tilt reach full speed
        // sooner. (0.4, 0, 0.3), of length 0.5, becomes 0.75 and is kept, while (0.8, 0, 0)
        // becomes 1.2 and is normalized back to 1.
        dir *= 1.5f;

        if (dir.sqrMagnitude > 1f)
        {
            dir.Normalize();
        }
        BoundCheck();
    }
    /// <summary>
    /// Joystick movement.
    /// </summary>
    private void Joystick()
    {
        // Stick y drives local z and stick x drives local x, eased from the current dir and capped
        // to length 1 below. This scheme needs a Joystick to have been found in Awake.
        dir.z = Mathf.Lerp(dir.z, joystick.position.y, UpdateController.realTime * 25);
        dir.x = Mathf.Lerp(dir.x, joystick.position.x, UpdateController.realTime * 25);

        if (dir.sqrMagnitude > 1f)
        {
            dir.Normalize();
        }
        BoundCheck();
    }
    /// <summary>
    /// Checks if the new position is inside the moveable area.
    /// </summary>
    private void BoundCheck()
    {
        // Each axis stops only when the object is at or beyond a bound and still moving outward,
        // so it can always move back inside.
        if (Trans.localPosition.x >= boundMax.x && dir.x > 0)
        {
            dir.x = 0;
        }
        else if (Trans.localPosition.x <= boundMin.x && dir.x < 0)
        {
            dir.x = 0;
        }

        if (Trans.localPosition.z >= boundMax.z && dir.z > 0)
        {
            dir.z = 0;
        }
        else if (Trans.localPosition.z <= boundMin.z && dir.z < 0)
        {
            dir.z = 0;
        }
        // Banking follows dir.x after the bound check, so a blocked sideways move does not bank
        // the model.
        RotateLeftRight(dir.x);
        // Translate moves along the object's own local axes at 35 units per unit of realTime; e.g.
        // dir (1, 0, 0) with realTime 0.02 moves 0.7 units.
        Trans.Translate(dir * UpdateController.realTime * 35);
    }
    /// <summary>
    /// Left-Right rotation of model.
    /// </summary>
    /// <param name="z">Z.</param>
    private void RotateLeftRight(float z)
    {
        // Inputs within 0.1 of zero level the model. Positive input eases toward a 55 degree roll
        // about -forward, and negative input toward 55 degrees about forward.
        if (z > 0.1f)
        {
            model.localRotation = Quaternion.Lerp(model.localRotation, Quaternion.AngleAxis(55f, -Vector3.forward), UpdateController.realTime * 5);
        }
        else if (z < -0.1f)
        {
            model.localRotation = Quaternion.Lerp(model.localRotation, Quaternion.AngleAxis(55f, Vector3.forward), UpdateController.realTime * 5);
        }
        else
        {
            ResetRotation();
        }
    }
    /// <summary>
    /// Slow down Y-Axis movement.
    /// </summary>
    private void SlowDownZ()
    {
        // Factor 50 decays dir.z twice as fast as the factor 25 used to follow tilt.
        dir.z = Mathf.Lerp(dir.z, 0, UpdateController.realTime * 50);
    }
    /// <summary>
    /// Slow down X-Axis movement.
    /// </summary>
    private void SlowDownX()
    {
        dir.x = Mathf.Lerp(dir.x, 0, UpdateController.realTime * 50);
    }
    /// <summary>
    /// Reset model rotation.
    /// </summary>
    private void ResetRotation()
    {
        // AngleAxis(0, ...) is the identity rotation; factor 2.5 makes levelling out slower than
        // the factor 5 used for banking.
        model.localRotation = Quaternion.Lerp(model.localRotation, Quaternion.AngleAxis(0, Vector3.forward), UpdateController.realTime * 2.5f);
    }
    #endregion
}
