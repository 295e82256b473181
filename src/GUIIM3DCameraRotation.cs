using UnityEngine;

public class GUIIM3DCameraRotation : MonoBehaviour 
{
	public GameObject Origin;
	private Vector3 oriVec;
	
	// Use this for initialization
	void Start () 
	{
		// The pivot is fixed at Start; moving Origin later does not move the orbit.
		oriVec = Origin.transform.position;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Each axis turns one degree per second.
		transform.Rotate(-Vector3.forward * Time.deltaTime);
		transform.Rotate(Vector3.right * Time.deltaTime);
		transform.RotateAround(oriVec, -Vector3.left, Time.deltaTime);
	}
}
