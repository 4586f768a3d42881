/*
 * Player controller: Space adds an upward impulse, limited by a cooldown, and the horizontal axis
 * sets x velocity each frame. Ground contact, tracked through collisions with objects tagged
 * Ground, and the x speed decide which clip plays. The animator's state integer stops the same
 * clip from restarting each frame. Die sets DEAD, which blocks all input, and LvlManager polls
 * state to reload the level.
 */
using UnityEngine;


public enum State
{
    FLIYING = 0,
    IDDLE,
    WALKING,
    DEAD
};
[RequireComponent(typeof(Rigidbody2D))]
public class Player : MonoBehaviour
{
    Rigidbody2D rb;
    Animator anim;

    public State state;

    bool grounded;

    public float flyImpulse;
    public float flyImpulseDelay;
    float flyImpulseCoolDown;
    public float moveSpeed;

    public bool alive;

    private void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
    }
    // Start is called before the first frame update
    void Start()
    {
        // Starting the cooldown full lets the first Space press fly immediately.
        flyImpulseCoolDown = flyImpulseDelay;
        alive = true;
        state = State.IDDLE;
    }

    // Update is called once per frame
    void Update()
    {
        if (state != State.DEAD)
        {
            flyImpulseCoolDown += Time.deltaTime;

            if (Input.GetKeyDown(KeyCode.Space)){
                // For example, with flyImpulseDelay at 0.5, a press less than half a second after
                // the last impulse is ignored.
                if (flyImpulseCoolDown >= flyImpulseDelay)
                {
                    rb.velocity += Vector2.up * flyImpulse;
                    flyImpulseCoolDown = 0;
                    state = State.FLIYING;
                }
            }

            // Overwrites x each frame but keeps y, so gravity and the impulse still act
            // vertically.
            rb.velocity = new Vector2(Input.GetAxis("Horizontal") * moveSpeed, rb.velocity.y);

            if (!grounded)
            {
                // Animator state is 1 for fly, 2 for walk, 0 for idle and 3 for dead; checking it
                // first avoids restarting a playing clip.
                if (anim.GetInteger("state") != 1)
                {
                    anim.Play("birdFly");
                    anim.SetInteger("state", 1);
                    state = State.FLIYING;
                }
            }
            else if (Mathf.Abs(rb.velocity.x) > 0)
            {
                if (anim.GetInteger("state") != 2)
                {
                    anim.Play("birdJump");
                    anim.SetInteger("state", 2);
                    state = State.WALKING;
                }
            }
            else
            {
                if (anim.GetInteger("state") != 0)
                {
                    anim.Play("birdEat");
                    anim.SetInteger("state", 0);
                }
            }

            if (rb.velocity.x > 0)
                transform.localScale = new Vector3(1, 1, 1);
            else if (rb.velocity.x < 0)
                transform.localScale = new Vector3(-1, 1, 1);
        }

        // Checked even when dead, so the Dead clip is played whenever vertical speed is exactly
        // zero.
        if (rb.velocity.y == 0 && state == State.DEAD)
            anim.Play("Dead");
    }

    public void Die(int index)
    {
        state = State.DEAD;

        // Index 0 hides the sprite; any other value plays the birdDie2 clip.
        if (index == 0)
        {
            print("dead0");
            GetComponent<SpriteRenderer>().enabled = false;
        }
        else
        {
            print("dead2");
            anim.Play("birdDie2");
            anim.SetInteger("state", 3);
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Ground"))
            grounded = true;
    }

    void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Ground"))
            grounded = false;
    }
}
