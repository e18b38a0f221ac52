// Stand-ins for the car kit's controller, AI and mobile-button components and for the radar: plain
// components with the members the scripts set. They drive nothing.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
	public float minEngineSoundPitch;
	public float handbrakeInput;
	public int direction;
}

public class RCC_AICarController : MonoBehaviour { }
public class RCC_MobileButtons : MonoBehaviour { }
public class RadarSystem : MonoBehaviour { }
