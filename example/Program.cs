// The host's part for the stand-in engine: holds the scene list and the prefabs (plain objects made in code;
// no scene files, no art), feeds the keyboard and mouse from standard input, runs the frames and prints what
// the screen shows.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Names of the four picture prefabs, in the same order as the colors Register gives them;
    /// SampleScene loads the prefabs back by these names for the picture spawner.
    /// </summary>
    static readonly string[] pictures = { "PictureRed", "PictureGreen", "PictureBlue", "PictureYellow" };

    public static void Main()
    {
        Play(Console.In);
    }

    /// <summary>
    /// Register must run before the first Load, since Load calls the builder stored in
    /// Engine.scenes and a name with no entry throws KeyNotFoundException. The first scene is
    /// printed, then the screen is printed once after every input line, good or bad. So a wait of
    /// 100 frames shows only its last frame, unless a scene change happens inside it.
    /// </summary>
    public static void Play(TextReader input)
    {
        Register();
        // A frame that ends in a scene load is shown before the next scene replaces it.
        Engine.render = () =>
        {
            // Ordinary frames print nothing here, because Play already prints once per command.
            if (Engine.pending != null)
            {
                Print();
            }
        };
        Engine.Load("Main Menu");
        Print();
        string line;
        while ((line = input.ReadLine()) != null)
        {
            Run(line);
            Print();
        }
    }

    // press KEY [frames], move H V [frames], mouse X Y, click BUTTON, wait FRAMES
    public static void Run(string line)
    {
        // Empty entries are dropped, so extra spaces do no harm. A blank line leaves words empty,
        // so words[0] throws IndexOutOfRangeException and is reported like any bad command.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Only FormatException, ArgumentException and IndexOutOfRangeException raised inside this
        // block become the error line, including any of those thrown by scripts while the frames
        // run. Every other exception leaves Run.
        try
        {
            switch (words[0])
            {
                case "press":
                    // Case is ignored, so press w 3 holds KeyCode.W for three frames. A name that
                    // is not in KeyCode throws ArgumentException and becomes the error line.
                    KeyCode key = Enum.Parse<KeyCode>(words[1], true);
                    // The key is held through every frame of the count and released afterwards.
                    // With a count of 0 it is added and removed without any frame seeing it.
                    Input.keys.Add(key);
                    Frames(words.Length > 2 ? int.Parse(words[2]) : 1);
                    Input.keys.Remove(key);
                    break;
                case "move":
                    // Both axes are set for the given frames and then reset to 0. For example,
                    // move -1 -1 3 pushes down-left for three frames and then stops.
                    Input.axes["Horizontal"] = float.Parse(words[1]);
                    Input.axes["Vertical"] = float.Parse(words[2]);
                    Frames(words.Length > 3 ? int.Parse(words[3]) : 1);
                    Input.axes["Horizontal"] = Input.axes["Vertical"] = 0;
                    break;
                case "mouse":
                    // Only the screen position in pixels is stored; no frame runs, though Play
                    // still prints afterwards.
                    Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]));
                    break;
                case "click":
                    // Engine.Step sets buttonDown back to -1 at the end of the frame, so the click
                    // counts in this one frame only.
                    Input.buttonDown = int.Parse(words[1]);
                    Frames(1);
                    break;
                case "wait":
                    Frames(int.Parse(words[1]));
                    break;
                default:
                    throw new FormatException();
            }
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
        {
            Console.WriteLine("error: not a command: " + line);
        }
    }

    static void Frames(int count)
    {
        // A count of zero or less runs no frame.
        for (int i = 0; i < count; i++)
        {
            Engine.Step();
        }
    }

    /// <summary>
    /// Prints the scene name, then each active object that has a Text or a SpriteRenderer, parents
    /// before children, with its world position and either its quoted text or its sprite color.
    /// Text wins when an object has both. For example, the menu prints Text (0.00, 0.00, 0.00)
    /// "Press W to play, Q for the credits".
    /// </summary>
    static void Print()
    {
        Console.WriteLine("[" + Engine.scene + "]");
        foreach (GameObject shown in Engine.Objects())
        {
            Text text = shown.GetComponent<Text>();
            SpriteRenderer sprite = shown.GetComponent<SpriteRenderer>();
            if (text != null || sprite != null)
            {
                Console.WriteLine("  " + shown.name + " " + shown.transform.position + " " + (text != null ? "\"" + text.text + "\"" : sprite.color.ToString()));
            }
        }
    }

    /// <summary>
    /// Each prefab is built as a live object, and Resources.Add then takes it out of the scene
    /// roots, so it remains only as an asset and its children leave with it. The scene builders run
    /// later, inside Engine.Load, after the old objects are cleared and before Awake.
    /// </summary>
    public static void Register()
    {
        foreach (string name in new[] { "Chaser", "Enemy2" })
        {
            // Chaser and Enemy2 are built alike: tagged Enemy, with speed 3 and rotateSpeed 200.
            // Their colored sprite is a child, not on the enemy itself, so it is reached with
            // GetComponentInChildren.
            GameObject chaser = Make(name, 0, 0, null, "Enemy");
            chaser.AddComponent<Rigidbody2D>();
            chaser.AddComponent<Collider2D>();
            Enemy enemy = chaser.AddComponent<Enemy>();
            enemy.speed = 3;
            enemy.rotateSpeed = 200;
            Sprite(name + "Sprite", 0, 0, chaser.transform, Color.white).AddComponent<EnemySprite>();
            Resources.Add("Prefabs/" + name, chaser);
        }
        GameObject explosion = Sprite("EnemyExplosion", 0, 0, null, Color.red);
        explosion.AddComponent<EnemyExplosion>();
        Resources.Add("Prefabs/EnemyExplosion", explosion);
        for (int i = 1; i <= 4; i++)
        {
            GameObject bigPicture = Sprite("BigPicture" + i, 0, 0, null, Color.white);
            bigPicture.AddComponent<PictureShow>();
            Resources.Add("Prefabs/BigPicture" + i, bigPicture);
        }
        // Index i pairs pictures[i] with colors[i], so PictureRed is red and PictureYellow is
        // yellow.
        Color[] colors = { Color.red, Color.green, Color.blue, Color.yellow };
        for (int i = 0; i < 4; i++)
        {
            GameObject picture = Sprite(pictures[i], 0, 0, null, colors[i]);
            picture.tag = "Picture";
            picture.AddComponent<Rigidbody2D>();
            picture.AddComponent<Collider2D>().isTrigger = true;
            picture.AddComponent<PictureBehaviour>();
            Resources.Add("Prefabs/" + pictures[i], picture);
        }

        Engine.scenes["Main Menu"] = () => Label("Press W to play, Q for the credits").gameObject.AddComponent<MainMenu>();
        Engine.scenes["Credits"] = () =>
        {
            // Credits, GameOver and Win each hand their label's Text to the script through
            // PressToReturn; the menu's script gets none.
            Text text = Label("Credits: made with Unity. Press E to return");
            text.gameObject.AddComponent<Credits>().PressToReturn = text;
        };
        Engine.scenes["GameOver"] = () =>
        {
            Text text = Label("Game over. Press Q to return");
            text.gameObject.AddComponent<GameOver>().PressToReturn = text;
        };
        Engine.scenes["Win"] = () =>
        {
            Text text = Label("You win! Press Q to return");
            text.gameObject.AddComponent<WinScreen>().PressToReturn = text;
        };
        // Load calls SampleScene every time this scene is entered, so each load builds fresh
        // objects.
        Engine.scenes["SampleScene"] = SampleScene;
    }

    /// <summary>
    /// Make attaches each object to its parent before setting the position, so every coordinate
    /// given here is local to the parent.
    /// </summary>
    static void SampleScene()
    {
        GameObject player = Make("Player", 0, 0, null, "Player");
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Collider2D>();
        GameObject body = Make("Body", 0, 0, player.transform, "Untagged");

        GameObject mainCamera = Make("Main Camera", 0, 0, null, "MainCamera");
        mainCamera.transform.localPosition = new Vector3(0, 0, -10);
        mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<CameraScript>().player = player;

        Player playerScript = player.AddComponent<Player>();
        playerScript.movementSpeed = 5;
        playerScript.body = body;
        // The five hearts share one local spot under the camera, so they lie on top of each other
        // and stay at (-7, 5) from the camera wherever it goes.
        playerScript.heartSprite0 = Sprite("HeartSprite0", -7, 5, mainCamera.transform, Color.red);
        playerScript.heartSprite1 = Sprite("HeartSprite1", -7, 5, mainCamera.transform, Color.red);
        playerScript.heartSprite2 = Sprite("HeartSprite2", -7, 5, mainCamera.transform, Color.red);
        playerScript.heartSprite3 = Sprite("HeartSprite3", -7, 5, mainCamera.transform, Color.red);
        playerScript.heartSprite4 = Sprite("HeartSprite4", -7, 5, mainCamera.transform, Color.red);
        PLayerAnimations animations = player.AddComponent<PLayerAnimations>();
        animations.runUp = Sprite("RunUp", 0, 0, body.transform, Color.white);
        animations.runDown = Sprite("RunDown", 0, 0, body.transform, Color.white);
        animations.iddleUp = Sprite("IddleUp", 0, 0, body.transform, Color.white);
        animations.iddleDown = Sprite("IddleDown", 0, 0, body.transform, Color.white);
        Sprite("HeartIcon", 0, 0, player.transform, Color.red).AddComponent<HeartIcon>();

        // The power's trigger has radius 1, so it touches a 0.5-radius collider whose center comes
        // within 1.5 of it.
        GameObject power = Sprite("Power", 2, 0, null, Color.white);
        power.tag = "ThePower";
        power.AddComponent<Rigidbody2D>();
        Collider2D powerCollider = power.AddComponent<Collider2D>();
        powerCollider.isTrigger = true;
        powerCollider.radius = 1;
        PowerBehavior powerBehavior = power.AddComponent<PowerBehavior>();
        powerBehavior.speed = 10;
        powerBehavior.activatedColors = new List<Color>();

        // The safe zone has no Rigidbody2D, so contacts with it are found only for objects that
        // have one, such as the player and the enemies. With radii 3 and 0.5, the player counts as
        // inside when within 3.5 of the origin.
        GameObject safeZone = Make("SafeZone", 0, 0, null, "hello");
        Collider2D safeCollider = safeZone.AddComponent<Collider2D>();
        safeCollider.isTrigger = true;
        safeCollider.radius = 3;
        safeZone.AddComponent<SafeZoneDestroy>();

        // The puddle also needs the player's body for a contact. That contact starts when the
        // player comes within 1 unit of (-6, -6), its radius 0.5 plus the player's 0.5.
        GameObject puddle = Sprite("Puddle", -6, -6, null, Color.blue);
        puddle.tag = "Puddle";
        puddle.AddComponent<Collider2D>().isTrigger = true;
        Make("EnemySpawn2", 6, -14, null, "Untagged").AddComponent<EnemySpawn2>();

        GameObject rotationPoint = Make("RotationPoint", 0, 0, null, "Untagged");
        // The spawner sits 12 units along RotationPoint's local x, so turning RotationPoint by an
        // angle a carries it round the origin to (12 cos a, 12 sin a). At 90 degrees it stands at
        // (0, 12).
        EnemySpawn enemySpawn = Make("EnemySpawn", 12, 0, rotationPoint.transform, "Untagged").AddComponent<EnemySpawn>();
        enemySpawn.rotationPoint = rotationPoint;
        enemySpawn.spawnRate = 2;

        PictureSpawn pictureSpawn = Make("PictureSpawn", 0, 0, null, "Untagged").AddComponent<PictureSpawn>();
        // The picture prefabs are read by name, so Register must already have run; a path that was
        // never added gives null here.
        pictureSpawn.npc = pictures.Select(name => (GameObject)Resources.Load("Prefabs/" + name)).ToArray();
        pictureSpawn.instantiateAreaCenter = new List<Vector3> { new Vector3(0, 7), new Vector3(7, 0), new Vector3(-7, 0), new Vector3(0, -7), new Vector3(7, 7) };
        pictureSpawn.instantiateAreaWidth = 2;
        pictureSpawn.instantiateAreaHeight = 2;
    }

    /// <summary>
    /// The new object first joins the roots, and the parent setter then moves it under parent when
    /// one is given.
    /// </summary>
    static GameObject Make(string name, float x, float y, Transform parent, string tag)
    {
        GameObject made = new GameObject(name) { tag = tag };
        made.transform.parent = parent;
        made.transform.localPosition = new Vector3(x, y);
        return made;
    }

    /// <summary>
    /// Sprites are tagged Untagged; callers that need a tag set it afterwards.
    /// </summary>
    static GameObject Sprite(string name, float x, float y, Transform parent, Color color)
    {
        GameObject sprite = Make(name, x, y, parent, "Untagged");
        sprite.AddComponent<SpriteRenderer>().color = color;
        return sprite;
    }

    /// <summary>
    /// Each label is its own object named Text at the origin, and Print shows it in quotes.
    /// </summary>
    static Text Label(string text)
    {
        Text label = Make("Text", 0, 0, null, "Untagged").AddComponent<Text>();
        label.text = text;
        return label;
    }
}
