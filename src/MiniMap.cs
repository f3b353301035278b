/*
 * After each frame's updates, centres this object on the target's x and y while keeping its own z.
 */
using UnityEngine;

public class MiniMap : MonoBehaviour
{
    public Transform target;//Transformkomponente des Roboters

    private void LateUpdate()
    {
        Vector3 newPos = target.position;
        newPos.z = transform.position.z;
        transform.position = newPos;
    }

}
