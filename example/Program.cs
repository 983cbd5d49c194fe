// The host: builds the scene, runs its frames, hands commands and contacts to the scripts.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
    /// <summary>
    /// Prints the opening status, then answers each line read from standard input with one status
    /// line until input ends.
    /// </summary>
    public static void Main()
    {
        Console.WriteLine(Start());
        for (string line; (line = Console.ReadLine()) != null;)
            Console.WriteLine(Run(line));
    }

    /// <summary>
    /// Calling this again restarts the game: Engine.Load marks every existing object destroyed and
    /// drops it before Build runs.
    /// </summary>
    public static string Start()
    {
        SceneManager.scenes = new Action[] { Build };
        Engine.Load(0);
        // Runs the new objects' first frame before the status is read.
        Step();
        return Status();
    }

    /// <summary>
    /// Each accepted command runs one frame of 0.1 s, except wait, which runs its seconds times
    /// ten, rounded: "wait 1.3" gives 13 frames and "wait 0.04" gives none. Rejected commands
    /// return a message and run no frame.
    /// </summary>
    public static string Run(string line)
    {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var (command, bird, frames) = (w.FirstOrDefault(), Find("bird"), 1.0);
        if (command is "left" or "right" or "shoot" && bird == null)
            return "no live bird";
        // Click sets Input.buttonPressed for the frame run below, and Engine.Frame resets it to -1
        // after that frame's updates. A wait whose number is missing or unparsable falls through
        // to the unknown-command reply.
        if (command == "left") bird.GetComponent<Bird>().Left();
        else if (command == "right") bird.GetComponent<Bird>().Right();
        else if (command == "shoot") bird.GetComponent<Createshot>().ShotNow();
        else if (command == "click") Input.buttonPressed = 0;
        else if (command == "wait" && w.Length == 2 && float.TryParse(w[1], CultureInfo.InvariantCulture, out var s))
            frames = Math.Round(s * 10);
        else if (command == "touch" && w.Length == 3)
        {
            var (a, b) = (Find(w[1]), Find(w[2]));
            if (a == null || b == null) return "no live " + (a == null ? w[1] : w[2]);
            // Contact does nothing if either object lacks a Collider2D, yet the frame still runs
            // and a status is returned.
            Engine.Contact(a, b);
        }
        else return "unknown command: " + line;
        for (int i = 0; i < frames; i++) Step();
        return Status();
    }

    /// <summary>
    /// Gives the oldest object of that name, since Engine.objects is kept oldest first; copies made
    /// by Instantiate keep their prefab's name, so "shot" finds the first shot fired.
    /// </summary>
    public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

    // A frame of 0.1 s, and after a reload the new scene's first one.
    static void Step()
    {
        Engine.Frame(0.1f);
        if (GameControl.instance == null) Engine.Frame(0.1f);
    }

    static string Status()
    {
        var (c, bird) = (GameControl.instance, Find("bird"));
        // Objects are counted by name, so prefab copies count under their prefab's name.
        var live = new[] { "bus", "shot", "bomb", "enemy", "explosion" }.Select(n => $", {n} {Engine.objects.Count(o => o.name == n)}");
        return $"score \"{c.scoreText.text}\", best \"{c.bestScoreText.text}\", game over {(c.gameOvertext.activeSelf ? "yes" : "no")}, bird "
            + $"{(bird == null ? "gone" : "x " + bird.transform.position.x)}{string.Concat(live)}, ads {Advertisement.shown}";
    }

    /// <summary>
    /// Objects made before the Clear are prefabs that scripts only copy, and objects made after it
    /// form the running scene, so a new scene object must be created below that line.
    /// </summary>
    static void Build()
    {
        var (bomb, shot) = (Shot("bomb", -3), Shot("shot", 3));
        var (explosion, enemy, bus) = (new GameObject("explosion"), new GameObject("enemy"), new GameObject("bus"));
        explosion.AddComponent<DestroyByTime>().lifetime = 1;
        enemy.AddComponent<enemy_player>().shot = bomb;
        enemy.AddComponent<Collider2D>();
        var obstacle = bus.AddComponent<Obstacle>();
        (obstacle.explosion, obstacle.enemy, obstacle.count) = (explosion, enemy, 2);
        bus.AddComponent<Column>();
        var drift = bus.AddComponent<ScrollingObjectMoveOpen>();
        (drift.speedSide, drift.speedDawn) = (1, -0.5f);
        Engine.objects.Clear(); // the prefabs above are assets: only their copies run

        var control = new GameObject("GameControl").AddComponent<GameControl>();
        control.scoreText = new GameObject("score").AddComponent<Text>();
        control.scoreText.text = "     0";
        control.bestScoreText = new GameObject("best").AddComponent<Text>();
        control.gameOvertext = new GameObject("gameOver");
        control.gameOvertext.SetActive(false);

        var bird = new GameObject("bird") { transform = { position = new Vector2(0, -4) } };
        bird.AddComponent<Bird>().side = 1;
        bird.AddComponent<Createshot>().shot = shot;

        new GameObject("spawner").AddComponent<CreateBus>().obstaclePreFab1 = bus;

        var gildar = new GameObject("gildar") { transform = { position = new Vector2(0, 4) } };
        var scroll = gildar.AddComponent<ScrolingGildar>();
        (scroll.speedSide, scroll.speedDawn) = (1, 0);
        gildar.AddComponent<CreateGildar>().shot = bomb;
        gildar.AddComponent<Rigidbody2D>();

        // Ground and wall have only a tag and a collider, so touching them runs only the other
        // object's OnTriggerEnter2D.
        new GameObject("ground") { tag = "ground" }.AddComponent<Collider2D>();
        new GameObject("wall") { tag = "wall" }.AddComponent<Collider2D>();
        // Components added to the prefabs after the Clear still reach later copies, since
        // Instantiate clones each component of the original; the colliders also let touch commands
        // reach these objects.
        foreach (var body in new[] { bomb, shot, bus, bird })
        {
            body.AddComponent<Rigidbody2D>();
            body.AddComponent<Collider2D>();
        }
    }

    static GameObject Shot(string name, float y)
    {
        var prefab = new GameObject(name) { tag = "Shot" };
        prefab.AddComponent<ScrollingShots>().y = y; // zRotate stays 90
        prefab.AddComponent<DestroyByTime>().lifetime = 3;
        return prefab;
    }
}
