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

public class MouseLook : MonoBehaviour { }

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
