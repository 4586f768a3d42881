/*
 * Each Move plays a sound and targets a point walkDistance ahead in direction; Update slides there
 * at speed.
 */
using UnityEngine;

public class Frog : Animal
{
    void Update()
    {
        if(isMoving)
        {
            transform.position = Vector2.MoveTowards(transform.position, nextPos, Time.deltaTime * speed);
        }
    }

    public override void Move()
    {
        m_audio.Play();
        nextPos = transform.position + new Vector3(walkDistance * (int)direction, 0, 0 );
    }
}
