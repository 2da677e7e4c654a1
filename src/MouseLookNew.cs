/*
 * Turns mouse movement into a smoothed look rotation. Each frame the raw mouse deltas add up into
 * target angles, and the applied angles ease toward those targets. They are then clamped to the
 * limits and rebuilt as a yaw about up and a pitch about left, on top of the starting local
 * rotation.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLookNew : MonoBehaviour
{
    public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }
    public RotationAxes axes = RotationAxes.MouseXAndY;
    public float sensitivityX = 1F;
    public float sensitivityY = 1F;

    public float minimumX = -360f;
    public float maximumX = 360f;

    public float minimumY = -360f;
    public float maximumY = 360f;

    public float rotationX = 0F;
    public float rotationY = 0F;

    private float smrotationX = 0F;
    private float smrotationY = 0F;

    public float Damping = 1f;

    private Quaternion originalRotation;

    void Start()
    {
        // Freezing rigidbody rotation keeps physics from turning the object against the rotation
        // set here.
        if (GetComponent<Rigidbody>())
            GetComponent<Rigidbody>().freezeRotation = true;
        originalRotation = transform.localRotation;
    }

    void Update()
    {

        // Read the mouse input axis
        smrotationX += Input.GetAxis("Mouse X") * sensitivityX;
        smrotationY += Input.GetAxis("Mouse Y") * sensitivityY;


        // With Damping 1 at 60 fps the factor is about 0.017, so each frame closes under 2% of the
        // gap to the target; LerpAngle takes the shorter way around.
        rotationX = Mathf.LerpAngle(rotationX, smrotationX, Damping * Time.deltaTime);
        rotationY = Mathf.LerpAngle(rotationY, smrotationY, Damping * Time.deltaTime);

        rotationX = ClampAngle(rotationX, minimumX, maximumX);
        rotationY = ClampAngle(rotationY, minimumY, maximumY);

        Quaternion xQuaternion = Quaternion.AngleAxis(rotationX, Vector3.up);
        Quaternion yQuaternion = Quaternion.AngleAxis(rotationY, Vector3.left);

        transform.localRotation = originalRotation * xQuaternion * yQuaternion;

    }

    /// <summary>
    /// Angles beyond ±360 are wrapped once, so 370 becomes 10, before being clamped to the limits.
    /// </summary>
    public static float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360F)
            angle += 360F;
        if (angle > 360F)
            angle -= 360F;
        return Mathf.Clamp(angle, min, max);
    }
}
