// Stand-ins for asset-store packages the scripts use: the Invector third-person controller, the
// camera filters, mouse look, the tank controller and the bumper camera. Called members only.
using UnityEngine;

namespace Invector.CharacterController
{
    // No ground physics here: the character is always grounded.
    public class vThirdPersonController : MonoBehaviour
    {
        public bool isGrounded = true;
    }

    [RequireComponent(typeof(vThirdPersonController))]
    public class vThirdPersonInput : MonoBehaviour
    {
        public vThirdPersonController cc;

        void Awake()
        {
            cc = GetComponent<vThirdPersonController>();
        }
    }
}

// Turns its object by the frame's drag while enabled: right and up turn right and up.
public class MouseLook : MonoBehaviour
{
    const float degrees_per_pixel = 0.1f;

    void Update()
    {
        if (Input.touchCount == 0) return;
        Vector2 drag = Input.GetTouch(0).deltaPosition;
        Vector3 angles = transform.eulerAngles;
        transform.eulerAngles = new Vector3(angles.x - drag.y * degrees_per_pixel, angles.y + drag.x * degrees_per_pixel, 0);
    }
}

public class CameraFilterPack_Oculus_NightVision3 : MonoBehaviour { }

public class ThermalVision : MonoBehaviour { }

public class RTCTankController : MonoBehaviour
{
    public static float value_to_move;
}

public class SmoothCameraWithBumper : MonoBehaviour
{
    public Transform target;
}
