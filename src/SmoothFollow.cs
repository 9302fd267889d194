using UnityEngine;

/// <summary>
/// The main camera's follow: it eases toward the target's position plus an offset and looks at the
/// target. The camera-position trigger, the zoom-out and the final panning each change the offset.
/// </summary>
public class SmoothFollow : MonoBehaviour
{
    public static SmoothFollow instance;
    public Transform Target;
    public Vector3 Offset, ChangedPosOffset, ZoomOutOffset;
    public float PanSpeed;
    float PanAngle;

    void Awake()
    {
        instance = this;
    }

    public void CameraTarget(Transform T)
    {
        Target = T;
    }

    void LateUpdate()
    {
        if (Target == null)
        {
            return;
        }
        Vector3 CamOffset = Offset;
        if (CamPositionChange.instance && CamPositionChange.instance.CaMChangePosTrigger)
        {
            CamOffset = ChangedPosOffset;
        }
        if (PlayerMove.instance && PlayerMove.instance.CanCamZoomOut)
        {
            CamOffset = ZoomOutOffset;
        }
        if (PlayerMove.instance && PlayerMove.instance.FinalCamPanning)
        {
            PanAngle += PanSpeed * Time.deltaTime;
            CamOffset = Quaternion.Euler(0, PanAngle, 0) * CamOffset;
        }
        transform.position = Vector3.Lerp(transform.position, Target.position + CamOffset, 5 * Time.deltaTime);
        transform.LookAt(Target);
    }
}
