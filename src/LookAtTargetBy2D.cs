/*
 * Turns this object about the Z axis so that its local up direction points at a given world
 * position.
 */
using UnityEngine;

public class LookAtTargetBy2D : MonoBehaviour
{

    public void LookAtTarget(Vector3 targetPos)
    {
        Vector2 tmpPoint = targetPos - transform.position;

        // Atan2 measures from the X axis, so subtracting 90 aims local up instead; a target
        // straight above gives 90 - 90 = 0.
        float angle = Mathf.Atan2(tmpPoint.y, tmpPoint.x) * Mathf.Rad2Deg - 90;

        transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
    }
}
