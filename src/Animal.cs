/*
 * Base for walking creatures: a subclass's Move sets a target point, and its own Update steps
 * toward it while isMoving is true. The base class turns the animator's Moving flag on and off and
 * flips the sprite to face the direction.
 */
using UnityEngine;

public abstract class Animal : MonoBehaviour
{
    public bool isMoving;
    [SerializeField] private Animator m_anim;
    [SerializeField] private SpriteRenderer m_renderer;

    [SerializeField] protected AudioSource m_audio;
    protected Vector2 nextPos;

    public float walkDistance = 1f;
    public float speed = 1f;
    public Direction direction = Direction.Right;

    public abstract void Move();

    void Start()
    {
        if (isMoving) MoveAnimal();    
    }

    public void InvertDirection()
    {
        // Left is -1 and Right is 1, so negating the integer swaps them.
        int nextDir = (int)direction * -1;
        direction = (Direction)nextDir;

        if (nextDir > 0)
        {
            m_renderer.flipX = false;
        }
        else
        {
            m_renderer.flipX = true;
        }
    }

    public void MoveAnimal()
    {
        isMoving = true;
        nextPos = transform.position;
        m_anim.SetBool("Moving", true);
    }

    public void StopMoveAnimal()
    {
        isMoving = false;
        m_anim.SetBool("Moving", false);
    }

    public enum Direction
    {
        Left = -1,
        Right = 1
    }
}
