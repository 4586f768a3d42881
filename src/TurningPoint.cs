/*
 * Reverses any GroundEnemie entering this trigger by negating its direction.
 */
using UnityEngine;

public class TurningPoint : MonoBehaviour
{
  private void OnTriggerEnter2D(Collider2D collision)
  {
      GroundEnemie enemie = collision.GetComponent<GroundEnemie>();
      if (enemie != null)
          enemie.direction *= -1;
  }
}
