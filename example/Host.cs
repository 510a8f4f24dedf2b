// The host does the engine's part: it builds the scenes of the build list in code (there are no
// scene files and no art), starts at build index 0 and turns each command on standard input into a
// player's input for one frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Builds the first scene, then runs each line of standard input until input ends or
    /// Application.Quit sets QuitCalled.
    /// </summary>
    public static void Main()
    {
        Start();
        string line;
        while (!Engine.QuitCalled && (line = Console.ReadLine()) != null)
            Console.Write(Run(line));
    }

    public static void Start()
    {
        // Filled only on the first call, so the indexes stay fixed: 0 Home, 1 to 20 level1 to
        // level20, 21 car, 22 Game1, 23 AdsTest.
        if (Engine.BuildList.Count == 0)
        {
            Engine.BuildList.Add(("Home", Home));
            for (int i = 1; i <= 20; i++)
                Engine.BuildList.Add(("level" + i, Level));
            Engine.BuildList.Add(("car", Level));
            Engine.BuildList.Add(("Game1", Level));
            Engine.BuildList.Add(("AdsTest", () => new GameObject("AdsTest").AddComponent<NewBehaviourScript>()));
        }
        // Loads at once rather than at the end of a frame, so the Home scene exists before the
        // first command runs.
        Engine.Load(0);
    }

    /// <summary>Runs one command; returns what it prints.</summary>
    public static string Run(string line)
    {
        // Repeated spaces give no empty words; a blank line gives none, so FirstOrDefault yields
        // null and nothing happens.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Invariant culture, so 1.5 reads the same on any machine; a bad number or missing word
        // throws and the catch below reports it.
        float N(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
        try
        {
            switch (words.FirstOrDefault())
            {
                case null:
                    return "";
                case "load":
                    // A number is a build index, anything else a scene name; the scene changes
                    // only at the end of the frame run below.
                    if (int.TryParse(words[1], out var index)) Application.LoadLevel(index);
                    else Application.LoadLevel(words[1]);
                    break;
                case "click":
                    // Find skips inactive objects, so a button under a hidden panel reports no
                    // object.
                    var target = GameObject.Find(words[1]);
                    if (target == null) return "no object " + words[1] + "\n";
                    target.SendMessage(words[2]);
                    break;
                case "key":
                    // The key counts as pressed for the one frame that follows, after which Frame
                    // clears it.
                    if (!Enum.TryParse<KeyCode>(words[1], out var key)) return "no key " + words[1] + "\n";
                    Input.keysPressed.Add(key);
                    break;
                case "mouse":
                    if (words[1] != "down" && words[1] != "drag" && words[1] != "up") return "mouse down|drag|up X Y\n";
                    Input.mousePosition = new Vector3(N(2), N(3), 0);
                    // Down, drag, up leaves held true, true, false; a drag with no down before it
                    // stays not held, and the press flag lasts one frame.
                    Input.mousePressed = words[1] == "down";
                    Input.mouseHeld = words[1] != "up" && (Input.mouseHeld || Input.mousePressed);
                    break;
                case "touch":
                    // Eight numbers make two touches, x y dx dy each, from words 1 to 4 and 5 to
                    // 8.
                    Input.touches = new[] { 1, 5 }.Select(i => new Touch { position = new Vector2(N(i), N(i + 1)), deltaPosition = new Vector2(N(i + 2), N(i + 3)) }).ToArray();
                    break;
                case "screen":
                    Screen.width = (int)N(1);
                    Screen.height = (int)N(2);
                    break;
                case "wait":
                    // Runs round(seconds × 60) − 1 frames here and one below, so wait 1 gives 60
                    // frames; wait 0 still runs one.
                    for (int i = 1; i < Math.Round(N(1) * 60); i++) Engine.Frame();
                    break;
                case "show":
                    // show runs its frame first and returns at once, so no second frame runs
                    // below.
                    Engine.Frame();
                    var s = new StringBuilder();
                    foreach (var o in Engine.Objects.Where(o => o.transform.parent == null)) Show(o, "", s);
                    return s.ToString();
                default:
                    return "unknown command " + words[0] + "\n";
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            return "cannot read: " + line + "\n";
        }
        // Each command that gets here advances one frame, so that frame's callbacks see its input.
        Engine.Frame();
        return "";
    }

    static void Show(GameObject o, string indent, StringBuilder s)
    {
        // An inactive object is left out with all its children, since this return comes before the
        // walk down.
        if (!o.activeSelf) return;
        var t = o.transform;
        s.Append(indent + o.name + " " + t.position);
        if (t.eulerAngles.x != 0 || t.eulerAngles.y != 0 || t.eulerAngles.z != 0) s.Append(" rotation " + t.eulerAngles);
        foreach (var c in o.GetComponents<Component>())
        {
            // One suffix per component, chosen by type; unlisted types add nothing, and a sound
            // shows only while playing.
            s.Append(c switch
            {
                Text x => " text \"" + x.text + "\"",
                Image x => " sprite " + x.sprite?.name,
                AudioSource x when x.isPlaying => " playing",
                Camera x => x.orthographic ? " size " + F(x.orthographicSize) : " field of view " + F(x.fieldOfView),
                Brick x => " health " + F(x.Health),
                _ => ""
            });
        }
        s.AppendLine();
        foreach (Transform child in t) Show(child.gameObject, indent + "  ", s);
    }

    /// <summary>
    /// Up to two decimals with trailing zeros dropped: 3 prints as 3, 0.333 as 0.33.
    /// </summary>
    static string F(float f) { return f.ToString("0.##", CultureInfo.InvariantCulture); }

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var o = new GameObject(name);
        o.transform.parent = parent?.transform;
        o.SetActive(active);
        return o;
    }

    static GameObject Place(string name, float x, float y)
    {
        var o = Make(name);
        o.transform.position = new Vector3(x, y, 0);
        return o;
    }

    static GameObject Body(string name, string tag, float x, float y)
    {
        var o = Place(name, x, y);
        o.tag = tag;
        o.AddComponent<Rigidbody2D>();
        return o;
    }

    // Build index 0: the main menu, with only the Home panel showing.
    static void Home()
    {
        var menu = Make("MainMenu").AddComponent<MainMenu>();
        menu.gameObject.AddComponent<AudioSource>();
        menu.Unityadd = menu.gameObject.AddComponent<AdManager>();
        menu.Home = Make("Home");
        menu.scenes = Make("scenes", null, false);
        menu.firststagepanel = Make("firststagepanel", null, false);
        menu.secondstagepanel = Make("secondstagepanel", null, false);
        menu.QuitPanel = Make("QuitPanel", null, false);
        menu.soundONButton = Make("soundONButton", menu.Home);
        menu.soundOFFButton = Make("soundOFFButton", menu.Home);
        // i 0 to 8 give lock2 to lock10 under firststagepanel; i 9 to 17 give Slock2 to Slock10
        // under secondstagepanel.
        menu.lockImg = Enumerable.Range(0, 18).Select(i => i < 9 ? Make("lock" + (i + 2), menu.firststagepanel) : Make("Slock" + (i - 7), menu.secondstagepanel)).ToArray();
        var locks = Make("LockLevel").AddComponent<LockLevel>();
        locks.lockimage1 = menu.lockImg.Take(9).ToArray();
        locks.lockimage2 = menu.lockImg.Skip(9).ToArray();
        Sprite star = new Sprite { name = "star" }, filled = new Sprite { name = "filledStar" };
        // Level1 to Level5, each with three star images sharing one sprite, the filled sprite and
        // a bestTime text.
        for (int i = 1; i <= 5; i++)
        {
            var button = Make("Level" + i, menu.firststagepanel).AddComponent<LevelsButtons>();
            button.filledStar = filled;
            button.starsTaken = new List<GameObject>();
            for (int j = 1; j <= 3; j++)
            {
                button.starsTaken.Add(Make("star" + j, button.gameObject));
                button.starsTaken[j - 1].AddComponent<Image>().sprite = star;
            }
            button.bestTimeText = Make("bestTime", button.gameObject).AddComponent<Text>();
        }
    }

    // Every level is built the same way: the slingshot on the left, bricks and a pig on the ground
    // to the right, out-of-bounds triggers at both ends.
    static void Level()
    {
        var sling = Place("SlingShot", -3, 0).AddComponent<SlingShot>();
        var camera = Place("Main Camera", 0, 0);
        camera.AddComponent<Camera>().orthographicSize = 3;
        camera.AddComponent<CameraMove>().SlingShot = sling;
        camera.AddComponent<CameraPinchToZoom>();
        camera.AddComponent<CameraFixAspectRatio>();
        Make("GameManager").AddComponent<GameManager>();
        var bird = Body("Bird", "Bird", -3, 0);
        // Default radius 0.5 makes a 1 × 1 box, so a press within 0.5 of the bird's centre on each
        // axis picks it up.
        bird.AddComponent<CircleCollider2D>();
        bird.AddComponent<TrailRenderer>();
        bird.AddComponent<AudioSource>();
        sling.BirdToThrow = bird.AddComponent<Bird>();
        sling.BirdToThrow.Score = Make("Score").AddComponent<Text>();
        Place("Ground", 4, -2.5f).AddComponent<BoxCollider2D>().size = new Vector2(26, 1);
        // Bricks 1 high at y -1.5 sit on the ground's top at -2; Brick3 starts at 1.5 and falls
        // onto Brick2.
        foreach (var (name, x, y) in new[] { ("Brick1", 5f, -1.5f), ("Brick2", 6f, -1.5f), ("Brick3", 6f, 1.5f) })
        {
            var brick = Body(name, "Brick", x, y);
            brick.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 1);
            brick.AddComponent<AudioSource>();
            brick.AddComponent<Brick>();
        }
        // A 0.25 radius gives a 0.5 box, so the pig's bottom is at -2, on the ground.
        Body("Pig", "Pig", 8, -1.75f).AddComponent<CircleCollider2D>().radius = 0.25f;
        foreach (var (name, x) in new[] { ("DestroyerLeft", -10f), ("DestroyerRight", 20f) })
        {
            var bounds = Place(name, x, 0);
            // As triggers, bodies pass into them and get OnTriggerEnter2D instead of being
            // stopped.
            bounds.AddComponent<BoxCollider2D>().size = new Vector2(1, 40);
            bounds.GetComponent<BoxCollider2D>().isTrigger = true;
            bounds.AddComponent<Destroyer>();
        }
        Place("Coin", 2, 1).AddComponent<Coins>();
        Make("Pause").AddComponent<pausee>().pause = Make("pause", null, false);
        Make("Functions").AddComponent<Functions>();
    }
}
