// Stand-in for the car controller's camera rig: ChangeCamera() steps to its next camera mode, which
// stays readable in cameraMode. No camera is moved or drawn.
using UnityEngine;

public class RCCCamManager : MonoBehaviour
{
    public int cameraMode;
    public int cameraModes = 2;

    public void ChangeCamera()
    {
        cameraMode = (cameraMode + 1) % cameraModes;
    }
}
