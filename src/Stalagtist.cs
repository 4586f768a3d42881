using UnityEngine;

public class Stalagtist : Obstacle
{
    Rigidbody2D rb;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        // It is held kinematic so it hangs in place until something enters its trigger zone.
        rb.isKinematic=true;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        rb.isKinematic = false;
    }
}
