/*
 * Mouse-drag orbit camera around target, kept at a fixed 5 units. It works only on BAY1 or BAY2
 * while that bay's help flag in the save is true and no module is being dragged. Angles start from
 * the object's current orientation.
 */
using UnityEngine;

public class GUIIMRotateAroundPlayer : MonoBehaviour 
{
	public Transform target;
	
	private Transform Trans;
	private float distance;
	private float xSpeed;
	private float ySpeed;
	private float yMinLimit;
	private float yMaxLimit;
	
	private float x;
	private float y;
	private int xsign = 1;

    private bool buttonDown;
	
	// Use this for initialization
	void Start () 
	{
		Trans = transform;
		Vector3 angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;
		distance = 5.0f;
		xSpeed = 60.0f;
		ySpeed = 60.0f;
		yMinLimit = -20f;
		yMaxLimit = 80f;
	}
	
	void Update()
	{
		
		// The button state is tracked here so LateUpdate sees the button held across frames, not
		// just on the press frame.
		if (Input.GetMouseButtonDown(0))
		{
			buttonDown = true;
		}
		if (Input.GetMouseButtonUp(0))
		{
			buttonDown = false;
		}
	}
	
	//LateUpdate is called after all Update functions have been called
	void LateUpdate () 
	{
        if (Singleton.GetGUICS().mCurrentActiveScreen != null) 
        {
            if (!DragNDropModule.isDragging) 
            {
                if ((Singleton.GetGUICS().mCurrentActiveScreen.GUIState == GUICS.GUIState.BAY1 && Singleton.GetXMLAS().SaveGame.Help.bay1Help) || (Singleton.GetGUICS().mCurrentActiveScreen.GUIState == GUICS.GUIState.BAY2 && Singleton.GetXMLAS().SaveGame.Help.bay2Help))
		        {
		            if (target && buttonDown)
		            {
		                // One unit of Mouse X turns yaw by 1 × 60 × 5 × 0.02 = 6 degrees, while
		                // one unit of Mouse Y changes pitch by 1.2 degrees.
		                x += Input.GetAxis("Mouse X") * xSpeed * distance * 0.02f;
		                y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;
		
		                y = ClampAngle(y, yMinLimit, yMaxLimit);
		
		                Quaternion rotation = Quaternion.Euler(y, x, 0);
		                Vector3 negDistance = new Vector3(0.0f, 0.0f, -distance);
		                // Placing the camera 5 units back along the rotated forward axis from the
		                // target keeps it facing the target.
		                Vector3 position = rotation * negDistance + target.position;
		
		                Trans.rotation = rotation;
		                Trans.position = position;
		            }
		        }
            }
        }
	}
	
	/// <summary>
	/// Wraps one turn at most, then clamps: 370 becomes 10, and with the limits here -30 becomes
	/// -20.
	/// </summary>
	public static float ClampAngle (float angle, float min, float max) 
	{
		if (angle < -360F)
			angle += 360F;
		if (angle > 360F)
			angle -= 360F;
		return Mathf.Clamp(angle, min, max);
	}
}
