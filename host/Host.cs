// The host program: does the engine's part for the game's scripts and no more. It builds each
// scene's objects with the scripts on them (art is blank named placeholders), runs the frames and
// takes typed commands from standard input; see the README for the commands and settings.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Main starts scene 0 and then hands each input line to Run, which sets what the scripts will read
/// (Input.pressed, GUI.clicked) or sends a tap, and then runs one Frame. Start gives Build to
/// Application as the scene builder before the first load. Load, and Frame whenever levelToLoad is
/// set, call LoadPending and then run the new scene's first frame. While Build runs, the shared
/// roots list collects the new scene's parentless objects, which are created inactive; activating
/// them only at the end means every field is set before any Awake or OnEnable. Find and Show read
/// GameObject.all, which each new GameObject joins.
/// </summary>
public static class Host
{
    /// <summary>
    /// The highest scene number. Run refuses to load anything above it, Build makes the about page
    /// for this scene, and scenes 6 to 30 get gameplay.
    /// </summary>
    public const int AboutScene = 31;
    const string GamePackage = "com.example.game", OtherGamePackage = "com.example.othergame";
    /// <summary>
    /// Parentless objects of the scene being built. Object adds each one inactive, and Build
    /// activates them at the end; each Build starts a new list.
    /// </summary>
    static List<GameObject> roots;

    public static void Main()
    {
        Start();
        string line;
        while (!Application.quitting && (line = Console.ReadLine()) != null) Run(line);
        Application.Quit();
    }

    /// <summary>
    /// Opens scene 0 and runs its first frame.
    /// </summary>
    public static void Start()
    {
        // This is set before Load, so the first load of scene 0 already has Build to call.
        Application.buildScene = Build;
        Load(0);
    }

    static void Load(int level)
    {
        Application.LoadLevel(level);
        // The load is carried out now rather than by a later frame, and then the new scene's first
        // frame runs.
        Application.LoadPending();
        Frame();
    }

    public static void Run(string line)
    {
        Console.WriteLine("> " + line);
        // The line is split at the first space only, so names and button texts may contain spaces:
        // "button Play again" gives the command "button" with the argument "Play again". A blank
        // line gives [""] and falls through to the help text.
        string[] words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "tap": Tap(argument); Frame(); break;
            // Any argument other than escape sets KeyCode.None. Frame clears the key after Update,
            // so a press is seen by one FixedUpdate and one Update only.
            case "key": Input.pressed = argument == "escape" ? KeyCode.Escape : KeyCode.None; Frame(); break;
            // The text stays set for the next frame's OnGUI calls only; Frame resets it to null
            // afterwards.
            case "button": GUI.clicked = argument; Frame(); break;
            case "wait":
                // The frame count is seconds divided by Time.step, rounded half to even. With a
                // step of 0.02, "wait 1" runs 50 frames and "wait 0.05" runs 2 (2.5 rounds down).
                // A count of zero or less runs nothing, and a frame that quits stops the loop. An
                // argument that isn't a number throws FormatException out of Run.
                for (int i = (int)Math.Round(double.Parse(argument, CultureInfo.InvariantCulture) / Time.step); i > 0 && !Application.quitting; i--) Frame();
                break;
            case "load":
                // As with wait, a non-number throws FormatException here.
                int level = int.Parse(argument);
                // 0 to AboutScene is exactly the range Build knows how to make.
                if (level < 0 || level > AboutScene) Console.WriteLine("no scene " + level);
                else Load(level);
                break;
            case "show": Show(); break;
            case "quit": Application.Quit(); break;
            default: Console.WriteLine("commands: tap NAME, key escape, button TEXT, wait SECONDS, load N, show, quit"); break;
        }
    }

    /// <summary>
    /// One frame: Start for new scripts, FixedUpdate, Update, coroutines, OnGUI; a level asked for
    /// then loads and runs its first frame.
    /// </summary>
    public static void Frame()
    {
        // The count goes up before any script runs, so work queued on the previous frame now sees
        // a larger frameCount and becomes due.
        Time.frameCount++;
        Time.now += Time.deltaTime;
        // Start runs once per script, on the first frame its object is active, and before any
        // FixedUpdate. Active() is a snapshot, so the live check skips scripts that an earlier
        // Start deactivated or destroyed.
        foreach (MonoBehaviour script in MonoBehaviour.Active())
            if (!script.started && script.live) { script.started = true; script.Send("Start"); }
        // Each message reaches every live script before the next message begins. Active() is
        // rebuilt for each message, so an object activated during FixedUpdate already gets Update.
        // The enabled flag of a script is not consulted.
        foreach (string message in new[] { "FixedUpdate", "Update" })
            foreach (MonoBehaviour script in MonoBehaviour.Active()) if (script.live) script.Send(message);
        // The key is cleared before coroutines and OnGUI, so they never see it.
        Input.pressed = KeyCode.None;
        // There is no live check here because StepCoroutines does its own.
        foreach (MonoBehaviour script in MonoBehaviour.Active()) script.StepCoroutines();
        // The list is refilled by this frame's OnGUI, so Show prints only what the latest frame
        // drew.
        GUI.drawn.Clear();
        foreach (MonoBehaviour script in MonoBehaviour.Active()) if (script.live) script.Send("OnGUI");
        GUI.clicked = null;
        // A load asked for during this frame happens after it, and the recursive call runs the new
        // scene's first frame at once. A scene that asks for a load on that frame recurses again.
        if (Application.levelToLoad == null) return;
        Application.LoadPending();
        Frame();
    }

    /// <summary>
    /// A match is either the plain name or the full path from the root, such as
    /// "Facebook/LeaderBoard" or "Chooser/Level1/LockMask". Among duplicates, active objects come
    /// first because false sorts before true; ties keep GameObject.all order, since OrderBy is
    /// stable.
    /// </summary>
    public static GameObject Find(string name) => GameObject.all.Where(go => go.name == name || Path(go) == name).OrderBy(go => !go.activeInHierarchy).FirstOrDefault();

    static string Path(GameObject go) => go.transform.parent == null ? go.name : Path(go.transform.parent.gameObject) + "/" + go.name;

    /// <summary>
    /// A tap reaches the scripts of an active object only while its collider is enabled.
    /// </summary>
    static void Tap(string name)
    {
        GameObject go = Find(name);
        // A matching object that is hidden is reported the same as a missing one.
        if (go == null || !go.activeInHierarchy) { Console.WriteLine("nothing named " + name + " is shown"); return; }
        // An object with no collider gives null, which counts as off, the same as a disabled
        // collider.
        if (!(ColliderOn(go) ?? false)) { Console.WriteLine(name + " can't be tapped"); return; }
        // Every script on the object gets the message, including scripts with enabled false. The
        // component list is copied first, because a handler that added a component would otherwise
        // break the foreach. No frame runs here; Run calls Frame next.
        foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().ToList()) script.Send("OnMouseUpAsButton");
    }

    /// <summary>
    /// If an object has both colliders, the 3D BoxCollider decides. Null means the object has
    /// neither.
    /// </summary>
    static bool? ColliderOn(GameObject go) => go.GetComponent<BoxCollider>()?.enabled ?? go.GetComponent<BoxCollider2D>()?.enabled;

    static void Show()
    {
        Console.WriteLine("scene " + Application.loadedLevel);
        foreach (GameObject go in GameObject.all.Where(go => go.activeInHierarchy))
        {
            Vector3 p = go.transform.position;
            StringBuilder line = new StringBuilder(Path(go) + " (" + Number(p.x) + ", " + Number(p.y) + ")");
            // Scale is printed only when x differs from 1; y and z are not checked.
            if (go.transform.localScale.x != 1) line.Append(" scale " + Number(go.transform.localScale.x));
            SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
            // "hidden" marks a disabled renderer; a null sprite prints an empty name.
            if (sprite != null) line.Append(" sprite " + sprite.sprite?.name + (sprite.enabled ? "" : " hidden"));
            MeshRenderer mesh = go.GetComponent<MeshRenderer>();
            if (mesh != null) line.Append(" texture " + mesh.material.mainTexture?.name);
            TextMesh text = go.GetComponent<TextMesh>();
            if (text != null) line.Append(" text \"" + text.text + "\"");
            bool? collider = ColliderOn(go);
            if (collider != null) line.Append(collider.Value ? " collider on" : " collider off");
            Console.WriteLine(line);
        }
        foreach (string drawn in GUI.drawn) Console.WriteLine("gui " + drawn);
    }

    /// <summary>
    /// Numbers print with up to two decimals in invariant culture: 2.5 prints "2.5", -6 prints "-6"
    /// and 0.333 prints "0.33".
    /// </summary>
    static string Number(float value) => value.ToString("0.##", CultureInfo.InvariantCulture);

    /// <summary>
    /// Builds a scene's objects inactive and wired, then wakes them, as a scene load does.
    /// </summary>
    static void Build(int scene)
    {
        Console.WriteLine("scene " + scene + " loaded");
        roots = new List<GameObject>();
        // The camera is a root like the rest, so it also stays inactive until the end of Build.
        Object("Main Camera", null, 0, 0).AddComponent<Camera>().transform.localPosition = new Vector3(0, 0, -10);
        if (scene == 0) MainMenu();
        else if (scene <= 5)
        {
            // Scenes 1 to 5 cast their own number to the difficulty, so scene 3 gets the enum
            // member whose value is 3. The buttons are named Level1 to Level5.
            Chooser("Chooser", (LevelChooserManager.Dificulty)scene, Enumerable.Range(1, 5).Select(i => "Level" + i));
            Object("Exit", null, 0, 0).AddComponent<ExitScript>().chooserMenu = true;
        }
        else if (scene < AboutScene)
        {
            Object("Exit", null, 0, 0).AddComponent<ExitScript>().gamePlay = true;
            // Range(6, 25) gives 25 items, one MissionTemplate for each of scenes 6 through 30.
            Object("Missions", null, 0, 0).AddComponent<MissionManager>().missions = Enumerable.Range(6, 25).Select(level => new MissionTemplate()).ToArray();
        }
        else
        {
            GameObject about = Object("About", null, 0, 0);
            AboutUS aboutUs = about.AddComponent<AboutUS>();
            aboutUs.GUIStyle4Lavel = new GUIStyle();
            // ABOUT_TEXT_FILE overrides About.txt beside the program; a missing file makes
            // ReadAllText throw while the scene is being built.
            string file = Environment.GetEnvironmentVariable("ABOUT_TEXT_FILE") ?? System.IO.Path.Combine(AppContext.BaseDirectory, "About.txt");
            aboutUs.asset = new TextAsset(File.ReadAllText(file));
            about.AddComponent<MSGExitScript>();
            about.AddComponent<BoxCollider2D>();
        }
        // Activation comes last, so each Awake and OnEnable already sees the fields set above.
        // Children set inactive earlier (leaderboard rows, Loading, the MSGbox choices) stay
        // asleep, because HierarchyChanged only descends into children whose activeSelf is true.
        foreach (GameObject root in roots) root.SetActive(true);
    }

    static void MainMenu()
    {
        GameObject facebook = Object("Facebook", null, 0, 0);
        facebook.AddComponent<FacebookInit>();
        // LeaderBoard is placed at local x -60 under a root at 0, so its world x is -60.
        GameObject button = Object("FacebookButton", facebook, -6, 3), board = Object("LeaderBoard", facebook, -60, 0);
        FacebookButton facebookButton = button.AddComponent<FacebookButton>();
        facebookButton.fbLogo = Placeholder("fbLogo");
        facebookButton.podium = Placeholder("podium");
        facebookButton.leaderboard = board;
        // The sprite and collider both start off, so Tap refuses this button until a script
        // enables the collider.
        button.AddComponent<SpriteRenderer>().enabled = false;
        button.AddComponent<BoxCollider2D>().enabled = false;
        LeaderBoard leaderBoard = board.AddComponent<LeaderBoard>();
        leaderBoard.entry = Enumerable.Range(1, 6).Select(row => {
            // Rows 1 to 6 sit at y 3 down to -2 (4 - row), relative to the board.
            GameObject entry = Object("Entry" + row, board, 0, 4 - row);
            LeaderBoardEntry script = entry.AddComponent<LeaderBoardEntry>();
            script.userPlace = Text(Object("Place" + row, entry, -3, 0)).gameObject;
            script.userPhoto = Sprite(Object("Photo" + row, entry, -2, 0), "photo").gameObject;
            script.userName = Text(Object("Name" + row, entry, 0, 0)).gameObject;
            script.userScores = Text(Object("Score" + row, entry, 3, 0)).gameObject;
            entry.SetActive(false);
            return entry;
        }).ToArray();
        GameObject loading = Object("Loading", board, 0, 0);
        loading.AddComponent<LoadingAnim>().text = Text(loading);
        // Deactivated before the roots wake, so LoadingAnim gets no Awake or OnEnable until
        // something shows it.
        loading.SetActive(false);
        leaderBoard.loadingIndicator = loading;
        GameObject back = Object("Back", board, 0, -3);
        back.AddComponent<BackClick>();
        // Back gets a sprite named "Back" and an enabled 2D collider, so it can be tapped once the
        // board is shown.
        Button(back);

        Button(Object("Invite", null, -6, 1)).AddComponent<InviteClick>();
        Button(Object("MoreGamesLink", null, 6, -1)).AddComponent<MoreGamesButton>().gameLink = OtherGamePackage;
        Button(Object("MoreGames", null, 6, -3)).AddComponent<buttonScript>().moreGames = true;
        GameObject box = Object("MSGbox", null, 0, 0);
        box.AddComponent<MSGboxScript>();
        string[] choices = { "Never", "Later", "Yes" };
        for (int i = 0; i < 3; i++)
        {
            // 3 * i - 3 puts Never at x -3, Later at 0 and Yes at 3. Exactly one of left, center
            // and right is set on each button.
            GameObject choice = Button(Object(choices[i], box, 3 * i - 3, -1));
            buttonScript script = choice.AddComponent<buttonScript>();
            script.left = i == 0;
            script.center = i == 1;
            script.right = i == 2;
            script.AndroidPaczka = GamePackage;
            choice.SetActive(false);
        }
        GameObject score = Object("Score", null, 0, 4);
        score.AddComponent<ScoreScript>().text = Text(score);
        Object("Ads", null, 0, 0).AddComponent<GoogleMobileAdsDemoScript>();
        Object("Exit", null, 0, 0).AddComponent<ExitScript>().mainMenu = true;
        Chooser("Menu", LevelChooserManager.Dificulty.menu, new[] { "Easy", "Normal", "Midly", "Hard", "Extreme" });

        GameObject background = Object("Background", null, 0, 0);
        ScrollingScript scrolling = background.AddComponent<ScrollingScript>();
        scrolling.speed = new Vector2(2, 0);
        // Three 1000x1000 sprites are placed at x 0, 10 and 20 under Background. GetChild(0) is
        // the one at x 0, because children keep the order in which they were parented.
        for (int i = 0; i < 3; i++) Sprite(Object("Background" + (i + 1), background, 10 * i, 0), "background", 1000, 1000);
        scrolling.first_background = background.transform.GetChild(0);

        GameObject character = Object("Character", null, 4, 0), eyes = Object("Eyes", character, 0, 1), mouth = Object("Mouth", character, 0, 0);
        OczyScript oczy = eyes.AddComponent<OczyScript>();
        oczy.myMeshRenderer = eyes.AddComponent<MeshRenderer>();
        oczy.t1 = Texture("eyes1");
        oczy.t2 = Texture("eyes2");
        UstaScript usta = mouth.AddComponent<UstaScript>();
        usta.myMeshRenderer = mouth.AddComponent<MeshRenderer>();
        usta.t1 = Texture("mouth1");
        usta.t2 = Texture("mouth2");
        usta.t3 = Texture("mouth3");
    }

    /// <summary>
    /// A level chooser: five buttons, each with a LockMask child.
    /// </summary>
    static void Chooser(string name, LevelChooserManager.Dificulty dificulty, IEnumerable<string> buttons)
    {
        GameObject chooser = Object(name, null, 0, -2);
        LevelChooserManager manager = chooser.AddComponent<LevelChooserManager>();
        manager.currentDificulty = dificulty;
        manager.levels = buttons.Select((button, i) => {
            // 2 * i - 4 spreads the five buttons at x -4, -2, 0, 2 and 4.
            GameObject level = Object(button, chooser, 2 * i - 4, 0);
            Sprite(level, button);
            // This is a 3D collider, enabled from the start, so ColliderOn reports it and these
            // buttons can be tapped.
            level.AddComponent<BoxCollider>();
            // Each button has its own LockMask, so Find needs a path such as
            // "Chooser/Level2/LockMask". A plain "LockMask" finds the first active one.
            Sprite(Object("LockMask", level, 0, 0), "lock");
            return level;
        }).ToArray();
    }

    static GameObject Object(string name, GameObject parent, float x, float y)
    {
        GameObject go = new GameObject(name);
        // Only parentless objects are deactivated and collected. Children keep activeSelf true and
        // wake along with their root.
        if (parent == null) { go.SetActive(false); roots.Add(go); }
        else go.transform.parent = parent.transform;
        // The position is local, so a child's x and y are added to its parent's position.
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static GameObject Button(GameObject go)
    {
        // The sprite takes the object's own name, and the collider is left enabled.
        Sprite(go, go.name);
        go.AddComponent<BoxCollider2D>();
        return go;
    }

    static Texture2D Texture(string art) => new Texture2D(100, 100) { name = art };

    /// <summary>
    /// The rect covers the whole texture and the pivot is centred.
    /// </summary>
    static Sprite Placeholder(string art, int width = 100, int height = 100) => UnityEngine.Sprite.Create(new Texture2D(width, height) { name = art }, new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f));

    static SpriteRenderer Sprite(GameObject go, string art, int width = 100, int height = 100)
    {
        SpriteRenderer renderer = go.AddComponent<SpriteRenderer>();
        renderer.sprite = Placeholder(art, width, height);
        return renderer;
    }

    static TextMesh Text(GameObject go) => go.AddComponent<TextMesh>();
}
