/*
 * Builds a small fixed scene and then turns each typed line into one frame: the line's key names
 * become the held keys, every component on every object gets an Update message, and physics steps
 * once. After each frame it prints one line of state. The objects are kept in shared static
 * fields, so Build must run before Frame or Report. Calling Build again discards the previous
 * scene and starts from a fresh one.
 */
using System;
using System.Linq;
using UnityEngine;

// Plays the engine's part: lays out a scene, runs one frame per line typed, prints the state.
public static class Scene
{
    public static GameObject player, camera, marker, ball, cube;

    public static void Build()
    {
        // Clearing the shared list drops the objects of any earlier build, so tests that call
        // Build repeatedly do not keep updating or simulating old bodies.
        GameObject.all.Clear();
        player = Make("Player", 0, 1, 0);
        var motor = player.AddComponent<CharacterMotor>();
        motor.walkSpeed = 4;
        motor.runSpeed = 12;
        motor.speedRotate = 90;
        motor.animations = player.AddComponent<Animation>();
        marker = new GameObject("Marker");
        player.AddComponent<Raycast>().point = marker;
        camera = new GameObject("Camera");
        camera.AddComponent<FixeOnPlayer>().player = player;
        ball = Make("Ball", 20, 0.57f, 0);
        var move = ball.AddComponent<MoveBall>();
        move.moveSpeed = 10;
        move.speedRotate = 90;
        move.speedRotateAnimation = 1.5f;
        move.jumpHeight = 500;
        move.gravitySpeed = 20;
        move.animations = ball.AddComponent<Animation>();
        move.rb = ball.AddComponent<Rigidbody>();
        // The ground is centred at (20, 0, 0) with size 40, so it spans x 0 to 40, y -0.5 to 0.5
        // and z -20 to 20, and the ball placed at y 0.57 starts just above its top face.
        Make("Ground", 20, 0, 0).AddComponent<BoxCollider>().size = new Vector3(40, 1, 40);
        // The wall spans z 9.5 to 10.5, x -0.5 to 0.5 and y -1 to 3, so the player at (0, 1, 0)
        // faces its near face at z 9.5.
        Make("Wall", 0, 1, 10).AddComponent<BoxCollider>().size = new Vector3(1, 4, 1);
        cube = new GameObject("Cube");
        cube.AddComponent<MeshRenderer>();
        cube.AddComponent<TurnRed>();
        // Start is sent only after every object and field is set up, because nothing else calls
        // it.
        Send("Start");
    }

    static void Send(string message)
    {
        foreach (var o in GameObject.all)
        {
            o.SendMessage(message);
        }
    }

    static GameObject Make(string name, float x, float y, float z)
    {
        var o = new GameObject(name);
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    public static void Frame(string keys)
    {
        // A fixed step of 0.025 s makes runs repeatable: 40 frames make one second.
        Time.deltaTime = 0.025f;
        // Key names are separated by spaces and must match KeyCode exactly, since Enum.Parse is
        // case-sensitive and throws on an unknown name; an empty line holds no keys.
        Input.SetKeys(keys.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(Enum.Parse<KeyCode>));
        Send("Update");
        // Physics runs after Update, so a force added during Update is applied in the same frame.
        Physics.Simulate(Time.deltaTime);
    }

    static string Clip(GameObject o, params string[] names)
    {
        var animation = o.GetComponent<Animation>();
        // Picks the first listed clip that is playing, and gives "none" when no listed clip is
        // playing.
        var name = names.FirstOrDefault(animation.IsPlaying);
        return name == null ? "none" : $"{name} x{animation[name].speed}";
    }

    public static string Report() =>
        $"player {player.transform.position} yaw {player.transform.eulerAngles.y:F2} {Clip(player, "walk", "run")}"
        + $" | camera {camera.transform.position} {camera.transform.eulerAngles}"
        + $" | ball {ball.transform.position} vy {ball.GetComponent<Rigidbody>().velocity.y:F2} {Clip(ball, "Rotation Foward", "Rotation Back", "Rotation Left", "Rotation Right")}"
        + $" | marker {marker.transform.position} | cube {cube.GetComponent<MeshRenderer>().material.color}";

    static void Main()
    {
        Build();
        string line;
        // The loop ends at end of input, when ReadLine returns null.
        while ((line = Console.ReadLine()) != null)
        {
            Frame(line);
            Console.WriteLine(Report());
        }
    }
}
