/*
 * Chase camera with extra fixed views that CameraSwitch cycles through. LateUpdate runs after the
 * target has moved. In mode 0 it keeps a fixed pitch, eases yaw toward the target's, and moves
 * closer when geometry blocks the view. Any other mode snaps to a view transform and eases toward
 * its rotation. Update separately adds smoothed look input into mouseLook.
 */
using UnityEngine;

public class FollowCamera : MonoBehaviour
{
    public Transform target;
    public float smooth = 0.3f;
    public float distance = 5f;
    public float height = 1f;
    public float Angle = 20f;
    float yVelocity;
    float xVelocity;
    public LayerMask lineOfSightMask = 0;
    public Transform[] cameraSwitchView;
    private int Switch;
    Rigidbody rb;
    float Speed;

    public float sensitivity = 5f;
    public float smoothing = 2f;
    Vector2 mouseLook;
    Vector2 smoothV;

    void Update()
    {
        var md = new Vector2(ControlFreak2.CF2Input.GetAxisRaw("Mouse X"), ControlFreak2.CF2Input.GetAxisRaw("Mouse Y"));
        md = Vector2.Scale(md, new Vector2(sensitivity * smoothing, sensitivity * smoothing));
        // With smoothing 2 the lerp factor is 0.5, so each frame smoothV moves halfway toward the
        // scaled input.
        smoothV.x = Mathf.Lerp(smoothV.x, md.x, 1f / smoothing);
        smoothV.y = Mathf.Lerp(smoothV.y, md.y, 1f / smoothing);
        mouseLook += smoothV;
    }

    void LateUpdate()
    {
        if (Switch == 0)
        {
            var yAngle = Mathf.SmoothDampAngle(transform.eulerAngles.y, target.eulerAngles.y, ref yVelocity, smooth);

            var xAngle = Mathf.SmoothDampAngle(transform.eulerAngles.x, target.eulerAngles.x + Angle, ref xVelocity, smooth);
            transform.eulerAngles = new Vector3(Angle, yAngle, 0);

            Vector3 direction = transform.rotation * -Vector3.forward;

            // Use adjusted distance for line-of-sight.
            var adjustedDistance = AdjustLineOfSight(target.position + new Vector3(0, height, 0), direction);

            // Set the position of the camera.
            transform.position = target.position + new Vector3(0, height, 0) + direction * adjustedDistance;
        }
        else
        {
            // Switch numbers the views from 1, hence the minus one when indexing.
            transform.position = cameraSwitchView[Switch-1].position;
            transform.rotation = Quaternion.Lerp(transform.rotation, cameraSwitchView[Switch - 1].rotation, Time.deltaTime * 5f);
        }
    }

    public void CameraSwitch()
    {
        // With two views, Switch runs 0, 1, 2 and then wraps to 0, the follow mode.
        Switch++;
        if (Switch > cameraSwitchView.Length)
        {
            Switch = 0;
        }
    }

    float AdjustLineOfSight(Vector3 target, Vector3 direction)
    {
        RaycastHit hit;
        // Casts from the point above the target back along the camera direction. A hit within
        // distance puts the camera at the hit, in front of the obstacle.
        if (Physics.Raycast(target, direction, out hit, distance, lineOfSightMask.value))
        {
            return hit.distance;
        }
        else
        {
            return distance;
        }
    }
}
