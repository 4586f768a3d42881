/*
 * Moves this object toward the target's position plus offset in LateUpdate, after other objects
 * have moved that frame. It covers at most speed units per second, using smoothed delta time.
 */
using UnityEngine;

public class SimpleFollower : MonoBehaviour
{
    public Transform target;
    public Vector3 offset;
    public float speed;
    public void SetTarget(Transform target)
    {
        this.target = target;
    }
    public void SetOffsetX(float offsetX)
    {
        offset.x = offsetX;
    }
    public void SetOffsetY(float offsetY)
    {
        offset.y = offsetY;
    }
    public void SetOffsetZ(float offsetZ)
    {
        offset.z = offsetZ;
    }

    private void LateUpdate()
    {
        transform.position = Vector3.MoveTowards(transform.position, target.position + offset, Time.smoothDeltaTime * speed);
    }
}
