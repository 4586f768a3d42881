/*
 * While a Player touches this ground, the listed enemies move at their chasing speed. When the
 * Player leaves, they return to their normal speed.
 */
using System.Collections.Generic;
using UnityEngine;

public class Ground : MonoBehaviour
{
    public List<GroundEnemie> enemies;
    void OnCollisionEnter2D(Collision2D collision)
    {
        Player player = collision.gameObject.GetComponent<Player>();

        if (player != null)
        {
            // Only movSpeed changes here; GroundEnemie.Update turns it into velocity.
            foreach (var enemy in enemies)
                enemy.movSpeed = enemy.chasingSpeed;
        }
    }
    private void OnCollisionExit2D(Collision2D collision)
    {
        Player player = collision.gameObject.GetComponent<Player>();

        if (player != null)
        {
            foreach (var enemy in enemies)
                enemy.movSpeed = enemy.normalSpeed;
        }
    }
}
