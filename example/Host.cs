// The host's part, as the Unity editor and player would do it: lays out each scene of the build settings,
// steps frames of 0.02 s and turns typed lines into button clicks.
// Usage: dotnet run --project example [-- SCENE], then one line each: `wait SECONDS` or a button's method name.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Static fields hold the objects made by the latest layout of each scene, for Status and the tests
/// to read. A layout sets only its own fields, so after another scene loads the rest still point at
/// objects no longer in Engine.Objects.
/// </summary>
public static class Host
{
    public static GameObject panel, menu, car, pauseButton, pauseMenu, gameoverMenu, track;
    public static Text score;
    public static Image health;
    public static AudioSource sound;

    public static void Main(string[] args)
    {
        // With no argument the game starts at "start". Lines are read until input ends or a button
        // sets Application.quit, and each answer is printed as one status line.
        Begin(args.Length > 0 ? args[0] : "start");
        for (string line; !Application.quit && (line = Console.ReadLine()) != null;)
            Console.WriteLine(Do(line.Trim()));
    }

    /// <summary>Starts the game afresh at the named scene of the build settings.</summary>
    public static void Begin(string scene)
    {
        // Clearing first lets Begin run again without duplicate entries, so LoadLevel by index
        // always sees 0 start, 1 level1, 2 loading, 3 menuscene, 4 menuloader.
        Engine.Scenes.Clear();
        Engine.Scenes.Add(("start", () => new GameObject("UI").AddComponent<UI>()));
        Engine.Scenes.Add(("level1", Level));
        // The loading panel is made inactive and handed both to the loading script and to
        // Host.panel, which Status reads.
        Engine.Scenes.Add(("loading", () => new GameObject("loading").AddComponent<loading>().loadingscene = panel = Off("panel")));
        Engine.Scenes.Add(("menuscene", Menu));
        Engine.Scenes.Add(("menuloader", () => new GameObject("loadingscript").AddComponent<loadingscript>()));
        // A previous run may have left timeScale at 0 after a pause or game over, and quit set by
        // a button, so both are reset before the first frame.
        Time.timeScale = 1;
        Application.quit = false;
        // An unknown name makes FindIndex return -1, which Load cannot index, so it throws.
        Engine.Load(Engine.Scenes.FindIndex(s => s.name == scene));
    }

    /// <summary>Runs one typed line and answers with the status line.</summary>
    public static string Do(string line)
    {
        var words = line.Split(' ');
        if (words[0] == "wait")
        {
            // Seconds are rounded to whole 0.02 s frames: "wait 4.9" gives 245 frames, and a value
            // under 0.01 gives none. A missing or non-numeric second word throws.
            for (int frames = (int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) / 0.02); frames > 0; frames--)
                Engine.Frame(0.02f);
            return Status();
        }
        // DeclaredOnly keeps inherited methods such as StartCoroutine or ToString from counting as
        // buttons; only a method that a script's own class declares matches.
        const BindingFlags button = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
        // The click goes to the first active behaviour, in object order, whose class declares the
        // name. The method gets no arguments and runs outside the frame step, so any scene load it
        // asks for happens at the next Frame.
        var script = Engine.Behaviours().FirstOrDefault(b => b.GetType().GetMethod(line, button) != null);
        if (script == null) return "unknown: " + line;
        script.GetType().GetMethod(line, button).Invoke(script, null);
        return Status();
    }

    static string Status()
    {
        string status = $"{Engine.Scene} t={Time.time:0.00}";
        if (Engine.Scene == "menuscene") status += $" panel={On(panel)} menu={On(menu)}";
        if (Engine.Scene == "loading") status += $" panel={On(panel)}";
        if (Engine.Scene == "level1")
            status += $" score='{score.text}' health={health.fillAmount:0.0} x={car.transform.position.x:0.00}"
                + $" enemies={Count("Enemy car")} hearts={Count("heart")} sound={(sound.isPlaying ? "on" : "off")}"
                + $" pausemenu={On(pauseMenu)} gameover={On(gameoverMenu)}";
        // The opened address is reported once and then cleared, while quit stays set so the Main
        // loop stops.
        if (Application.url != null) status += " opened " + Application.url;
        if (Application.quit) status += " quit";
        Application.url = null;
        return status;
    }

    static string On(GameObject g) => g.activeSelf ? "on" : "off";

    /// <summary>
    /// Inactive objects are left out, so prefabs made by Off are never counted, only their active
    /// copies.
    /// </summary>
    public static int Count(string tag) => Engine.Objects.Count(o => o.activeSelf && o.tag == tag);

    /// <summary>
    /// Engine.Frame gives an inactive object no movement, collisions, Start, Update or due calls.
    /// </summary>
    static GameObject Off(string name)
    {
        var g = new GameObject(name);
        g.SetActive(false);
        return g;
    }

    static void Menu()
    {
        var script = new GameObject("UI_script").AddComponent<UI_script>();
        script.loadingscene = panel = new GameObject("loading panel");
        script.menu = menu = Off("menu");
    }

    static GameObject Prefab(string tag, float speed, bool trigger)
    {
        // The prefab stays inactive in Engine.Objects as a template. A negative speed moves its
        // copies down, and a trigger prefab's copies send OnTriggerEnter2D on any overlap.
        var prefab = Off(tag);
        prefab.tag = tag;
        prefab.AddComponent<Rigidbody2D>().velocity = new Vector2(0, speed);
        prefab.AddComponent<Collider2D>().isTrigger = trigger;
        return prefab;
    }

    static GameObject At(string name, float y)
    {
        var g = new GameObject(name);
        g.transform.position = new Vector3(0, y, 0);
        return g;
    }

    static void Level()
    {
        // AddComponent sends Awake at once, before the fields below are assigned. The wiring is
        // complete only by the first Frame, which sends Start.
        var am = new GameObject("audioManager").AddComponent<audioManager>();
        am.carSound = sound = am.gameObject.AddComponent<AudioSource>();
        track = new GameObject("track");
        track.AddComponent<Renderer>();
        var tr = track.AddComponent<trackmove>();
        pauseButton = new GameObject("pausebutton");
        pauseMenu = Off("PauseMenu");
        gameoverMenu = Off("GameoverMenu");
        gameoverMenu.AddComponent<gameover>();
        var ui = new GameObject("uiManager").AddComponent<uiManager>();
        ui.scoreText = score = ui.gameObject.AddComponent<Text>();
        ui.AudioManager = am;
        ui.PauseMenu = pauseMenu;
        ui.pausebutton = pauseButton;
        // The car sits at y -3 with a trigger collider, so any overlap with it sends
        // OnTriggerEnter2D to both objects.
        car = At("car", -3);
        car.AddComponent<Rigidbody2D>();
        car.AddComponent<Collider2D>().isTrigger = true;
        var controller = car.AddComponent<carControllar>();
        controller.carSpeed = 3;
        controller.ui = ui;
        controller.tr = tr;
        controller.am = am;
        controller.GameoverMenu = gameoverMenu;
        controller.pausebutton = pauseButton;
        controller.HealthBar = health = new GameObject("HealthBar").AddComponent<Image>();
        // Four identical enemy prefabs fall at 4 units per second and the heart prefab at 2. Both
        // spawners sit at y 6.
        At("carSpawner", 6).AddComponent<carSpawner>().cars = Enumerable.Range(0, 4).Select(_ => Prefab("Enemy car", -4, false)).ToArray();
        At("heartspawner", 6).AddComponent<heartspawner>().heart = Prefab("heart", -2, true);
        var destroyer = At("EnemyDestroyer", -7);
        // A width of 20 lets copies at any x reach the destroyer. With their default size of 1,
        // they overlap it once their y is within 1 of -7.
        destroyer.AddComponent<Collider2D>().size = new Vector2(20, 1);
        destroyer.AddComponent<EnemyDestroyer>();
    }
}
