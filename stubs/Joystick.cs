// Stand-in for the engine's mobile touch-joystick script (Joystick): the number of taps on the
// on-screen stick, which the host sets as the touch screen would.
using UnityEngine;

public class Joystick : MonoBehaviour
{
	public int tapCount;
}
