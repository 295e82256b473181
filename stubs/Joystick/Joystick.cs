// Stand-in for the Standard Assets (Mobile) Joystick: an on-screen stick whose position, from -1 to
// 1 on each axis, the host sets.
using UnityEngine;

public class Joystick : MonoBehaviour
{
	public Vector2 position;
}
