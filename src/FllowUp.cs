/*
 * Steers an object toward a target, turning at most a capped number of degrees per call, or flies
 * it straight along its up axis when there is no target. The owner must call Init first and then
 * UpdateItem every frame.
 */
using UnityEngine;

public class FllowUp : MonoBehaviour
{
    public GameObject target;
    private const float MAX_ROTATION = 90f;
    private static float MAX_ROTATION_FRAME;
    public float MoveSpeed = 1.6f;
    Vector3 Dir;

    public void Init(float moveSpeed, Vector3 dir)
    {
        // Spreads 90 degrees over one second of frames. With no target frame rate (-1) it assumes
        // 60, giving 1.5 degrees per frame. The value is static, so the last Init sets it for
        // every instance.
        MAX_ROTATION_FRAME = MAX_ROTATION / (Application.targetFrameRate == -1 ? 60 : Application.targetFrameRate);
        MoveSpeed = moveSpeed;
        Dir = transform.up;
    }

    public void UpdateItem()
    {
        if (target != null)
        {
            float dX = target.transform.position.x - transform.position.x;
            float dY = target.transform.position.y - transform.position.y;
            float rotation = Mathf.Atan2(dY, dX) * 180 / Mathf.PI;
            // Atan2 measures from the x axis while the object faces along its up axis, so 90 is
            // subtracted. A target straight above gives 90-90=0.
            rotation -= MAX_ROTATION;
            rotation = MakeSureRightRotation(rotation);
            float oriRotation = MakeSureRightRotation(transform.eulerAngles.z);
            float deltaRotation = rotation - oriRotation;
            // Takes the shorter way round: turning from 350 to 10 gives a raw delta of -340, which
            // becomes 20.
            if (deltaRotation > 180)
            {
                deltaRotation -= 360;
            }
            else if (deltaRotation < -180)
            {
                deltaRotation += 360;
            }
            deltaRotation = Mathf.Max(-MAX_ROTATION_FRAME, Mathf.Min(MAX_ROTATION_FRAME, deltaRotation));
            transform.eulerAngles = new Vector3(0f, 0f, transform.eulerAngles.z + deltaRotation);
            // With a target, it moves at a fixed 2 units per second along its own up axis and
            // ignores MoveSpeed.
            transform.Translate(new Vector3(0, (2f) * Time.deltaTime, 0));

        }
        else
        {
            transform.Translate(transform.up * Time.deltaTime * MoveSpeed, Space.World);
        }
    }

    float MakeSureRightRotation(float rotation)
    {
        // Inputs here stay above -360, so the result lies in 0 to 360; for example, -90 becomes
        // 270.
        rotation += 360;
        rotation %= 360;
        return rotation;
    }

}
