/*
 * Each physics step, moves the camera 20% of the remaining way toward its target plus offset,
 * adopting Data.camTarget whenever no target is set. Example: a camera 10 units from its goal is 8
 * units away after one step.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public Transform target;
    public Vector3 offset;

    void FixedUpdate()
    {
        if (Data.camTarget != null && target == null) {
            target = Data.camTarget;
        }

        if (target != null) {
            Vector3 cPos = target.position + offset;
            Vector3 pos = Vector3.Lerp(transform.position, cPos, 0.2f);
            transform.position = pos;
        }
    }
}
