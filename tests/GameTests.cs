using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Program;

// One class, so that no two tests share the stand-in engine's static state at once.
public class GameTests
{
    readonly Player bird;
    readonly Rigidbody2D body;
    readonly Animator animator;

    public GameTests()
    {
        Input.held.Clear();
        SceneManager.scenes["Level"] = Level.Build;
        SceneManager.LoadScene("Level");
        Frames(1);
        bird = Level.player;
        body = bird.GetComponent<Rigidbody2D>();
        animator = bird.GetComponent<Animator>();
    }

    static void Press(KeyCode key)
    {
        Hold(key, true);
        Hold(key, false);
    }

    [Fact]
    public void SpaceFlapsOncePerDelay()
    {
        body.isKinematic = true;
        body.velocity = default;
        Press(KeyCode.Space);
        Assert.Equal(5, body.velocity.y);
        Press(KeyCode.Space);
        Assert.Equal(5, body.velocity.y);
        Frames(25);
        Press(KeyCode.Space);
        Assert.Equal(10, body.velocity.y);
    }

    [Fact]
    public void ArrowsWalkAndPickTheClip()
    {
        Hold(KeyCode.RightArrow, true);
        Assert.Equal((3f, 1f, "birdFly"), (body.velocity.x, bird.transform.localScale.x, animator.clip));
        Input.held.Clear();
        Hold(KeyCode.LeftArrow, true);
        Assert.Equal((-3f, -1f), (body.velocity.x, bird.transform.localScale.x));

        Engine.Touch(bird.gameObject, Level.ground.gameObject);
        Frames(1);
        Assert.Equal("birdJump", animator.clip);
        Hold(KeyCode.LeftArrow, false);
        Assert.Equal((0f, -1f, "birdEat"), (body.velocity.x, bird.transform.localScale.x, animator.clip));
    }

    [Fact]
    public void ObstacleKillsByDeadTypeAndDeathStopsInput()
    {
        var sprite = bird.GetComponent<SpriteRenderer>();
        Engine.Touch(bird.gameObject, Level.enemy.gameObject);
        Assert.Equal((State.DEAD, "birdDie2", true), (bird.state, animator.clip, sprite.enabled));
        Engine.Touch(Level.obstacle.gameObject, bird.gameObject);
        Assert.False(sprite.enabled);

        float fall = body.velocity.y;
        Input.held.Add(KeyCode.RightArrow);
        Hold(KeyCode.Space, true);
        Assert.Equal((0f, "birdDie2"), (body.velocity.x, animator.clip));
        Assert.True(body.velocity.y < fall);
    }

    [Fact]
    public void SpikeKillsOnlyTheBird()
    {
        Engine.Enter(Level.frog.gameObject, Level.spike.gameObject);
        Assert.NotEqual(State.DEAD, bird.state);
        Engine.Enter(bird.gameObject, Level.spike.gameObject);
        Assert.Equal((State.DEAD, "birdDie2"), (bird.state, animator.clip));
    }

    [Fact]
    public void StalactiteHangsUntilTriggeredThenFallsAndKills()
    {
        var stalactite = Level.stalactite.transform;
        Frames(10);
        Assert.Equal(0, stalactite.position.y);
        Engine.Enter(bird.gameObject, Level.stalactite.gameObject);
        Frames(10);
        Assert.True(stalactite.position.y < 0);
        Engine.Touch(Level.stalactite.gameObject, bird.gameObject);
        Assert.Equal(State.DEAD, bird.state);
    }

    [Fact]
    public void ManagerPlaysTheIntroOnceAndReloadsAfterDeath()
    {
        var intro = Level.manager.anim;
        Press(KeyCode.Space);
        Assert.Equal("intro_play", intro.clip);
        intro.clip = null;
        Press(KeyCode.Space);
        Assert.Null(intro.clip);

        Engine.Touch(bird.gameObject, Level.obstacle.gameObject);
        Frames(75);
        Assert.Same(bird, Level.player);
        Frames(1);
        Assert.NotSame(bird, Level.player);
    }

    [Fact]
    public void GroundSpeedsTheEnemyWhileTheBirdStandsOnIt()
    {
        Engine.Touch(bird.gameObject, Level.ground.gameObject);
        Assert.Equal(2, Level.enemy.movSpeed);
        Engine.Leave(bird.gameObject, Level.ground.gameObject);
        Assert.Equal(1, Level.enemy.movSpeed);
    }

    [Fact]
    public void EnemyPatrolsAndTurnsAtTheTurningPoint()
    {
        var enemy = Level.enemy.GetComponent<Rigidbody2D>();
        Assert.Equal(1, enemy.velocity.x);
        Engine.Enter(Level.frog.gameObject, Level.turningPoint.gameObject);
        Assert.Equal(1, Level.enemy.direction);
        Engine.Enter(Level.enemy.gameObject, Level.turningPoint.gameObject);
        Frames(1);
        Assert.Equal(-1, enemy.velocity.x);
    }

    [Fact]
    public void FrogHopsTurnsAndStops()
    {
        var frog = Level.frog;
        var moving = frog.GetComponent<Animator>();
        Assert.True(moving.GetBool("Moving"));
        frog.Move();
        Frames(50);
        Assert.Equal((true, 1f), (frog.GetComponent<AudioSource>().isPlaying, frog.transform.position.x));
        frog.InvertDirection();
        Assert.Equal((Animal.Direction.Left, true), (frog.direction, frog.GetComponent<SpriteRenderer>().flipX));

        frog.StopMoveAnimal();
        frog.Move();
        Frames(50);
        Assert.Equal((false, 1f), (moving.GetBool("Moving"), frog.transform.position.x));
    }

    [Fact]
    public void CameraClosesOnTheBirdBySpeed()
    {
        // The bird held still here puts the camera's goal at (0, 0, -10).
        body.isKinematic = true;
        body.velocity = default;
        bird.transform.position = new Vector3(0, -1, 0);
        var camera = Level.follower.transform;
        camera.position = default;
        Frames(1);
        Assert.Equal(new Vector3(0, 0, -5 * Time.smoothDeltaTime), camera.position);
        Frames(100);
        Assert.Equal(new Vector3(0, 0, -10), camera.position);
    }

    [Fact]
    public void WinZoneShowsThePanelForTheBirdOnly()
    {
        Engine.Enter(Level.frog.gameObject, Level.win.gameObject);
        Assert.False(Level.win.panel.activeSelf);
        Engine.Enter(bird.gameObject, Level.win.gameObject);
        Assert.True(Level.win.panel.activeSelf);
    }
}
