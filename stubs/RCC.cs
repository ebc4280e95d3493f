// Stand-in for the car-controller package (RCC_Settings, RCC_CarControllerV3, RCC_Camera). The
// vehicle physics and the following camera are not rebuilt: the settings hold the steering mode,
// the controller holds the speed that the player's `speed` command sets, and the camera is a
// switch.
using UnityEngine;

public class RCC_Settings
{
	public static readonly RCC_Settings Instance = new RCC_Settings();
	public bool useAccelerometerForSteering;
	public bool useSteeringWheelForSteering;
}

public class RCC_CarControllerV3 : MonoBehaviour
{
	public float speed;
}

public class RCC_Camera : MonoBehaviour
{
}
