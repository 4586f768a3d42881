/*
 * Kills a Player that collides with it, passing deadType to choose how Player.Die shows it.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour
{
    public int deadType = 1;

    void OnCollisionEnter2D(Collision2D collision)
    {
        Player player = collision.gameObject.GetComponent<Player>();

        if (player != null)
        {
            player.Die(deadType);
        }
    }
}
