using UnityEngine;

/// <summary>
/// On the main camera: keeps the offset it started with from target and looks at it. Once target
/// is cleared the camera stays where it is.
/// </summary>
public class VehicleCamera : MonoBehaviour
{
    public Transform target;
    private Vector3 offset;

    void Start()
    {
        if (target)
        {
            offset = transform.position - target.position;
        }
    }

    void LateUpdate()
    {
        if (target)
        {
            transform.position = target.position + offset;
            transform.LookAt(target);
        }
    }
}
