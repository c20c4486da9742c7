// The engine's part: builds the two levels in code, then runs one frame for each command read
// from standard input. The first argument is the platform.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        // An unknown platform name throws here, outside the loop's try, so the program stops
        // before any level is built.
        Start(args.Length > 0 ? Enum.Parse<RuntimePlatform>(args[0]) : RuntimePlatform.WindowsEditor);
        // Reads commands until standard input ends; each line runs to completion before the next
        // is read.
        for (string line; (line = Console.ReadLine()) != null;)
        {
            try
            {
                Command(line);
            }
            catch (Exception e)
            {
                // A bad number, a missing word, an unknown object or enum name, or any exception a
                // script throws is printed, and the loop goes on with the next line.
                Console.WriteLine(e.Message);
            }
        }
    }

    // The scripts read the platform when they are made, so it is set first.
    public static void Start(RuntimePlatform platform)
    {
        Application.platform = platform;
        // MainMenu is level 0 and is built at once; PlayGame is level 1, so LoadLevel(1) and
        // LoadLevel("PlayGame") both build the race.
        Engine.Start(("MainMenu", Menu), ("PlayGame", Race));
    }

    public static void Command(string line)
    {
        // Empty entries are dropped, so several spaces between words count as one.
        var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // The invariant culture makes "1.5" parse the same whatever the machine's locale.
        float Number(int index) => float.Parse(word[index], CultureInfo.InvariantCulture);
        // A blank line has no words and falls to the default case.
        switch (word.Length > 0 ? word[0] : "")
        {
            case "touch":
                Input.touches = new[] { new Touch { position = new Vector2(Number(1), Number(2)), phase = Enum.Parse<TouchPhase>(word[3]) } };
                break;
            case "mouse":
                Input.mousePosition = new Vector3(Number(2), Number(3), 0);
                // "down" sets down and held, "up" sets only up, and any other word, such as
                // "hold", sets held alone.
                Input.mouseDown = word[1] == "down";
                Input.mouseHeld = word[1] != "up";
                Input.mouseUp = word[1] == "up";
                break;
            case "key":
                Input.keyDown = Enum.Parse<KeyCode>(word[1]);
                break;
            case "send":
                Find(word[1]).SendMessage(word[2]);
                break;
            case "move":
                Find("Car").transform.position = new Vector3(Number(1), Number(2), Number(3));
                break;
            case "enter":
                // The named object's Collider is passed as the argument to the car's
                // OnTriggerEnter.
                Find("Car").SendMessage("OnTriggerEnter", Find(word[1]).GetComponent<Collider>());
                break;
            case "frames":
                for (var frame = 1; frame < int.Parse(word[1]); frame++)
                    Engine.Frame();
                break;
            case "show":
                foreach (var o in Engine.objects)
                    Console.WriteLine($"{o.name}: {o.GetComponent<GUITexture>()?.texture?.name} {o.transform.localScale} {o.GetComponent<UILabel>()?.text}{o.GetComponent<GUIText>()?.text}");
                foreach (var pref in PlayerPrefs.store)
                    Console.WriteLine($"PlayerPrefs {pref.Key}={pref.Value}");
                // Printing returns without running a frame, so it changes no state.
                return;
            default:
                Console.WriteLine("Unknown command: " + line);
                return;
        }
        // Every command except show and unknown ones ends with exactly one frame, after which
        // Input is cleared.
        Engine.Frame();
    }

    static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("No object named " + name);

    static Texture2D Blank(string name) => new Texture2D { name = name };

    static GameObject Button(string name, float x, float y)
    {
        var button = new GameObject(name);
        // Each button's hit area is 150 by 60 from its corner; one at (50, 50) takes x from 50 to
        // 200 and y from 50 to 110.
        button.AddComponent<GUITexture>().pixelInset = new Rect(x, y, 150, 60);
        button.AddComponent<AudioSource>();
        return button;
    }

    static void Menu()
    {
        var best = new GameObject("BestTime").AddComponent<UILabel>();
        var click = new AudioClip { name = "click" };
        string[] names = { "PlayBtn", "Setting", "RateBtn", "MoreBtn" };
        for (var i = 0; i < names.Length; i++)
        {
            // Buttons stack 70 apart at y 50, 120, 190 and 260, leaving a 10-unit gap between hit
            // areas.
            var button = Button(names[i], 50, 50 + 70 * i).AddComponent<ButtonTouch>();
            // Index 0 is the released look and index 1 the pressed one.
            button.buttonTex = new[] { Blank(names[i] + "_up"), Blank(names[i] + "_down") };
            button.btnSound = click;
            // All four buttons share the one BestTime label.
            button.bestTime = best;
        }
        var sound = Button("SoundBtn", 600, 50).AddComponent<Sound_Btn_Script>();
        sound.buttonTex = new[] { Blank("sound_on"), Blank("sound_off") };
        sound.btnSound = click;
        var bike = Button("BikeBtn", 600, 120).AddComponent<Bike_Selection_button_Script>();
        bike.normal = new Vector3(1, 1, 1);
        bike.press = new Vector3(1.2f, 1.2f, 1);
        var menu = new GameObject("mainmenu");
        menu.AddComponent<AudioSource>();
        var script = menu.AddComponent<mainmenu>();
        script.loading = Blank("loading");
        script.click_btnsSound = click;
        script.swipeSound = new AudioClip { name = "swipe" };
    }

    // A loop of waypoints under "Path", the car at its start, three checkpoints and a finish.
    static void Race()
    {
        var path = new GameObject("Path").transform;
        float[,] points = { { 0, 60 }, { 60, 60 }, { 60, 0 } };
        for (var i = 0; i < points.GetLength(0); i++)
        {
            var waypoint = new GameObject("WP" + (i + 1)).transform;
            // Parenting under Path lets GetComponentsInChildren on Path return its own Transform
            // first and then WP1 to WP3 in the order they were made.
            waypoint.parent = path;
            waypoint.position = new Vector3(points[i, 0], 0, points[i, 1]);
        }
        var car = new GameObject("Car");
        car.AddComponent<WrongPath_Script>().pathGroup = path;
        car.AddComponent<Set_Check_Point>().guitext = new GameObject("CheckPointText").AddComponent<GUIText>();
        foreach (var name in new[] { "CP1", "CP2", "CP3", "Finish" })
            new GameObject(name) { tag = name == "Finish" ? "Finish" : "CheckPoint" }.AddComponent<Collider>();
    }
}
