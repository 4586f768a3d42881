/*
 * Patrolling obstacle that sets its horizontal velocity to movSpeed times direction every frame.
 * Ground changes movSpeed, and TurningPoint flips direction.
 */
using UnityEngine;

public class GroundEnemie : Obstacle
{
   public float normalSpeed;
   public float chasingSpeed;
   public float movSpeed;

    Rigidbody2D rb;

    public float direction;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();

        movSpeed = normalSpeed;
        direction = 1;
    }


    void Update()
    {
        rb.velocity = movSpeed * direction * Vector2.right;
    }
}
