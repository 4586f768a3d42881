// Plays Unity's part: builds the level that a scene file would hold and plays one short run.
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using static System.Console;

public static class Level
{
    public static Player player;
    public static Ground ground;
    public static GroundEnemie enemy;
    public static TurningPoint turningPoint;
    public static Obstacle obstacle;
    public static Espino spike;
    public static Stalagtist stalactite;
    public static Frog frog;
    public static SimpleFollower follower;
    public static Win win;
    public static LvlManager manager;

    public static void Build()
    {
        var bird = new GameObject("Player");
        bird.AddComponent<Rigidbody2D>();
        bird.AddComponent<Animator>();
        bird.AddComponent<SpriteRenderer>();
        player = Add<Player>(bird);
        player.flyImpulse = 5;
        player.flyImpulseDelay = 0.5f;
        player.moveSpeed = 3;

        var walker = new GameObject();
        walker.AddComponent<Rigidbody2D>().isKinematic = true;
        enemy = Add<GroundEnemie>(walker);
        enemy.normalSpeed = 1;
        enemy.chasingSpeed = 2;

        ground = Add<Ground>(new GameObject("Ground"));
        ground.enemies = new() { enemy };
        turningPoint = Add<TurningPoint>(new GameObject());
        obstacle = Add<Obstacle>(new GameObject());
        obstacle.deadType = 0;
        spike = Add<Espino>(new GameObject());
        var hanging = new GameObject();
        hanging.AddComponent<Rigidbody2D>();
        stalactite = Add<Stalagtist>(hanging);

        var animal = new GameObject();
        frog = Add<Frog>(animal);
        Serialize(frog, "m_anim", animal.AddComponent<Animator>());
        Serialize(frog, "m_renderer", animal.AddComponent<SpriteRenderer>());
        Serialize(frog, "m_audio", animal.AddComponent<AudioSource>());
        frog.isMoving = true;
        frog.walkDistance = 1;
        frog.speed = 2;
        frog.direction = Animal.Direction.Right;

        follower = new GameObject().AddComponent<SimpleFollower>();
        follower.SetTarget(bird.transform);
        follower.SetOffsetX(0);
        follower.SetOffsetY(1);
        follower.SetOffsetZ(-10);
        follower.speed = 5;

        win = Add<Win>(new GameObject());
        win.panel = new GameObject();
        win.panel.SetActive(false);

        var intro = new GameObject();
        manager = intro.AddComponent<LvlManager>();
        manager.player = player;
        manager.name = "Level";
        manager.anim = intro.AddComponent<Animator>();
    }

    // A script on an object with the collider that its contacts need.
    static T Add<T>(GameObject thing) where T : Component, new()
    {
        thing.AddComponent<Collider2D>();
        return thing.AddComponent<T>();
    }

    // As Unity's serializer does, private [SerializeField] fields are set by reflection.
    static void Serialize(Animal animal, string field, object value) =>
        typeof(Animal).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(animal, value);
}

public static class Program
{
    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame();
    }

    public static void Hold(KeyCode key, bool held)
    {
        if (held) Input.held.Add(key); else Input.held.Remove(key);
        Engine.Frame();
    }

    public static void Main()
    {
        SceneManager.scenes["Level"] = Level.Build;
        SceneManager.LoadScene("Level");
        var bird = Level.player;
        var body = bird.GetComponent<Rigidbody2D>();
        var clip = bird.GetComponent<Animator>();
        var frog = Level.frog;
        string Walk() => $"velocity x {body.velocity.x}, facing {bird.transform.localScale.x}";
        Hold(KeyCode.Space, true);
        WriteLine($"Space flaps: velocity y {body.velocity.y:0.00}");
        Hold(KeyCode.Space, false);
        WriteLine($"Space let go: {Level.manager.anim.clip}");
        Hold(KeyCode.RightArrow, true);
        WriteLine($"Right: {Walk()}");
        Input.held.Clear();
        Hold(KeyCode.LeftArrow, true);
        WriteLine($"Left: {Walk()}");
        Input.held.Clear();

        Engine.Touch(bird.gameObject, Level.ground.gameObject);
        Frames(1);
        WriteLine($"the bird lands: {clip.clip}, enemy chases at {Level.enemy.movSpeed}");
        Engine.Leave(bird.gameObject, Level.ground.gameObject);
        WriteLine($"the bird leaves: enemy speed {Level.enemy.movSpeed}");
        Engine.Enter(Level.enemy.gameObject, Level.turningPoint.gameObject);
        WriteLine($"the enemy turns: direction {Level.enemy.direction}");

        frog.Move();
        Frames(50);
        WriteLine($"the frog hops: sound {frog.GetComponent<AudioSource>().isPlaying}, x {frog.transform.position.x}");
        frog.InvertDirection();
        WriteLine($"the frog turns: {frog.direction}, flipX {frog.GetComponent<SpriteRenderer>().flipX}");
        frog.StopMoveAnimal();
        WriteLine($"the frog stops: Moving {frog.GetComponent<Animator>().GetBool("Moving")}");
        var camera = Level.follower.transform.position;
        WriteLine($"the camera follows: z {camera.z:0.00} of {Level.follower.offset.z}");

        Engine.Enter(bird.gameObject, Level.stalactite.gameObject);
        Frames(10);
        WriteLine($"the stalactite falls: y {Level.stalactite.transform.position.y:0.00}");
        Engine.Touch(Level.stalactite.gameObject, bird.gameObject);
        Frames(1);
        WriteLine($"it hits the bird: {bird.state}, {clip.clip}");
        Frames(75);
        WriteLine($"1.5 s later the level reloads: new bird {Level.player != bird}");
        Engine.Enter(Level.player.gameObject, Level.win.gameObject);
        WriteLine($"the bird wins: panel shown {Level.win.panel.activeSelf}");
    }
}
