// The editor's and the physics engine's part, for the example and the tests: the scenes that the scripts
// load (8 the comic, 2 the game, 3 the result), the prefabs, and the landing of dropped pieces.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// One step is a 60 Hz frame, so 60 calls to Frame are one second of game time.
    /// </summary>
    public const float Dt = 1 / 60f;
    /// <summary>
    /// Reach is the largest horizontal distance at which a piece still lands on the top piece.
    /// Height is the y gap between a piece and its support, so with ground at y 100 the first piece
    /// sits at 160 and the next at 220.
    /// </summary>
    const float Reach = 50, Height = 60;

    public static ComicPlay Comic;
    public static MainScript Main;
    public static ComboCount Combo;
    public static BestScore Result;
    static GameObject Floor;
    /// <summary>
    /// Index 0 is always the ground, and later entries are the landed pieces, bottom to top.
    /// </summary>
    static readonly List<GameObject> stack = new List<GameObject>();
    /// <summary>
    /// Pieces sent to the floor stay here, so Land never lands them a second time.
    /// </summary>
    static readonly HashSet<GameObject> fallen = new HashSet<GameObject>();

    public static void Setup()
    {
        Host.SceneBuilder = Build;
        Host.Physics = Land;
        GameObject loading = new GameObject("Loading");
        loading.AddComponent<SceneLoading>().SBar = loading.AddComponent<Image>();
        Host.Register("Sprite/Loading", loading);
        Host.Register("Sprite/UFO_1", new GameObject("UFO_1"));
        // Runs 0 to 10 inclusive: Surounding is 0 in the story path and 1 to 10 from
        // Random.Range(1, 11). Index 100 is how Land finds the ground.
        for (int n = 0; n <= 10; n++)
        {
            GameObject ground = Make(n + "_flat", 216, 100);
            ground.AddComponent<TrashData>().index = 100;
            Host.Register("Sprite/BackGround/" + n + "_flat", ground);
        }
    }

    // The stage select's button for a planet.
    public static Btn_StageSelect StageButton(int planet)
    {
        GameObject button = new GameObject("Btn_Stage" + planet);
        button.AddComponent<AudioSource>();
        Btn_StageSelect stage = button.AddComponent<Btn_StageSelect>();
        stage.sur = planet;
        // Same speed and level that StoryClick sets for the story run.
        stage.hard = 180;
        stage.D = 1;
        // Btn_StageSelect waits for this clip's length after the click before it loads its scene.
        stage.Audio = new AudioClip(0.2f);
        return stage;
    }

    // Clicks the planet's stage button and waits for the comic.
    public static void Start(int planet)
    {
        Host.Load(1);
        Btn_StageSelect stage = StageButton(planet);
        // One frame before the click lets the button's Start run and take its timer from the clip.
        Frame();
        stage.Onclick();
        // Onclick sets SceneNum to 8, and the button loads it once its timer runs out.
        while (Host.Scene != 8)
            Frame();
        Frame();
    }

    public static void Frame(params KeyCode[] keys) => Host.Step(Dt, keys);

    // A tap: on the comic page, or on the game's dialog object.
    public static void Click()
    {
        // In scene 2 a tap reaches only the dialog object, and only while it is active. Otherwise
        // the tap just advances a frame.
        if (Host.Scene == 8)
            Comic.gameObject.SendMessage("OnMouseDown");
        else if (Host.Scene == 2 && Main.DCLICK.activeSelf)
            Main.DCLICK.SendMessage("OnMouseDown");
        Frame();
    }

    /// <summary>
    /// One-line text summary of the current scene, for comparing in tests.
    /// </summary>
    public static string Screen()
    {
        switch (Host.Scene)
        {
            case 8:
                return "comic: page " + Name(Comic.PlayStory.sprite);
            case 2:
                // S5 to S1 are read highest digit first, and any sprite not named by one digit is
                // dropped. With no sprite on S5 and S4 and "1", "2", "0" on the rest, the score
                // reads "120".
                string score = string.Concat(new[] { Main.S5, Main.S4, Main.S3, Main.S2, Main.S1 }.Select(s => Name(s.sprite)).Where(n => n.Length == 1 && char.IsDigit(n[0])));
                // The lesson sprite is reported only when Surounding is 0.
                string lesson = MainScript.Surounding == 0 ? " | lesson " + Name(Main.Teach.GetComponent<SpriteRenderer>().sprite) : "";
                // Newlines in the UI texts are flattened so the summary stays on one line.
                return ("game: score " + score + " | " + Main.textshow2.text + " | " + Main.textShow.text + " | " + Combo.ComboText.text + " | shake " + ShakeManager.ShakeLevel.ToString("F0")
                    + " | hand " + Name(Main.TrashPic.sprite) + " | held " + Name(Main.TrashRep.sprite) + " | ufo x " + (int)Main.Player.transform.position.x
                    + " | top x " + (MainScript.Target ? ((int)MainScript.Target.position.x).ToString() : "-") + lesson).Replace("\n", " ");
            case 3:
                return "result: " + Result.Show.text + " | " + Result.Reward.text + " | " + (Result.Success.activeSelf ? "Success" : "GG");
            default:
                return "scene " + Host.Scene;
        }
    }

    /// <summary>
    /// A missing sprite shows as "-".
    /// </summary>
    static string Name(Sprite sprite) => sprite ? sprite.name : "-";

    /// <summary>
    /// x and y are world coordinates, and z is always 0.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null)
    {
        GameObject made = new GameObject(name);
        if (parent)
            made.transform.SetParent(parent.transform);
        made.transform.position = new Vector3(x, y, 0);
        return made;
    }

    /// <summary>
    /// Any other scene number builds nothing.
    /// </summary>
    static void Build(int n)
    {
        if (n == 8)
            BuildComic();
        else if (n == 2)
            BuildGame();
        else if (n == 3)
            BuildResult();
    }

    static void BuildComic()
    {
        new GameObject("Canvas").AddComponent<Canvas>();
        GameObject page = new GameObject("Page");
        Comic = page.AddComponent<ComicPlay>();
        Comic.PlayStory = page.AddComponent<Image>();
        GameObject arrow = new GameObject("Arrow");
        arrow.AddComponent<SpriteRenderer>();
        Comic.Arrow = arrow.AddComponent<Image>();
    }

    static void BuildGame()
    {
        // The lists are static and would otherwise keep the previous game's pieces.
        stack.Clear();
        fallen.Clear();
        Canvas canvas = new GameObject("Canvas").AddComponent<Canvas>();
        GameObject camera = Make("Main Camera", 216, 384);
        CameraMove follow = camera.AddComponent<CameraMove>();
        follow.MainCamera = camera.AddComponent<Camera>();
        follow.BackGround = Make("BackGround", 216, 384);
        follow.BackGround.AddComponent<SpriteRenderer>();
        Make("BOT", 216, 100).AddComponent<SpriteRenderer>();
        Make("TALKING");
        GameObject shake = Make("歪斜值");
        shake.AddComponent<ShakeManager>();
        Make("ShakeFill", 0, 0, shake).AddComponent<Image>();

        Main = Make("MainScript").AddComponent<MainScript>();
        Main.canvas = canvas;
        Main.maincamera = follow.MainCamera;
        Main.Background = follow.BackGround.AddComponent<Image>();
        Main.Player = Make("Player", 216, 700).AddComponent<Image>();
        Main.TrashPic = Make("TrashPic", 216, 640).AddComponent<Image>();
        Main.TrashRep = Make("TrashRep").AddComponent<Image>();
        Main.S1 = Make("S1").AddComponent<Image>();
        Main.S2 = Make("S2").AddComponent<Image>();
        Main.S3 = Make("S3").AddComponent<Image>();
        Main.S4 = Make("S4").AddComponent<Image>();
        Main.S5 = Make("S5").AddComponent<Image>();
        GameObject teach = Make("Teach");
        teach.AddComponent<SpriteRenderer>();
        Main.Teach = teach.AddComponent<Image>();
        Main.DCLICK = Make("DCLICK");
        Main.DCLICK.AddComponent<DialogClick>();
        Main.textShow = Make("Time").AddComponent<Text>();
        Main.textshow2 = Make("Left").AddComponent<Text>();
        Main.CloudBox = Make("CloudBox").transform;
        // BackGroundCloud sets the sprite and TrashData index of every clone, so the prefab
        // carries both components.
        Main.CloudImg = Host.Prefab(Make("Cloud"));
        Main.CloudImg.AddComponent<SpriteRenderer>();
        Main.CloudImg.AddComponent<TrashData>();
        // The order gives TrashData indices 1 to 10. Every name must be a public field of
        // MainScript, or GetField returns null and SetValue throws.
        string[] pieces = { "Astronaut", "Cattle", "Mose", "Poop", "Rock", "Settle", "Trash", "Tri", "Ladder", "LadderB" };
        for (int i = 0; i < pieces.Length; i++)
        {
            GameObject piece = Host.Prefab(Make(pieces[i]));
            // Frozen rotation marks a piece as held. Land drops any stacked piece whose
            // constraints become None.
            piece.AddComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
            piece.AddComponent<TrashData>().index = i + 1;
            piece.AddComponent<TrashCol>();
            piece.AddComponent<CollisionManager>();
            typeof(MainScript).GetField(pieces[i]).SetValue(Main, piece);
        }

        GameObject combo = Make("Combo");
        Combo = combo.AddComponent<ComboCount>();
        Combo.Combo = combo.AddComponent<Image>();
        Combo.ComboFill = Make("ComboFill").AddComponent<Image>();
        Combo.ComboText = Make("ComboText").AddComponent<Text>();
        Combo.ComboPerfect = Make("ComboPerfect").AddComponent<Text>();
        // Indices 0 to 3 are the values of CollisionManager.AC that AudioData plays on.
        for (int i = 0; i < 4; i++)
        {
            GameObject sound = Make("Sound" + i);
            sound.AddComponent<AudioSource>();
            sound.AddComponent<AudioData>().index = i;
        }
        Floor = Make("Floor", 216, -200);
        // The floor carries tag "Loss" and index 666, which fallen pieces collide with.
        Floor.tag = "Loss";
        Floor.AddComponent<TrashData>().index = 666;
    }

    static void BuildResult()
    {
        Result = new GameObject("Result").AddComponent<BestScore>();
        Result.Show = Make("Show").AddComponent<Text>();
        Result.Reward = Make("Reward").AddComponent<Text>();
        Result.GG = Make("GG");
        Result.Success = Make("Success");
    }

    // A dropped piece lands on the top piece (the ground first) when within reach, else it falls onto the
    // floor; a piece whose support is gone falls onto the next one; a piece let loose falls onto the floor.
    static void Land()
    {
        if (Host.Scene != 2)
            return;
        if (stack.Count == 0)
        {
            // Without a ground nothing lands this step, and the search repeats on the next.
            GameObject ground = Host.Objects.FirstOrDefault(g => g.GetComponent<TrashData>()?.index == 100);
            if (ground == null)
                return;
            stack.Add(ground);
        }
        // Index of the first destroyed entry, where index 0 is the ground.
        int gap = stack.FindIndex(p => !p);
        if (gap > 0)
        {
            stack.RemoveAll(p => !p);
            // After removal, stack[gap] is the piece that stood on the destroyed one, and it gets
            // a new collision. The pieces above it only move down. Example: with ground, A, B, C
            // and B gone, C hits A and lands at A's y plus 60.
            if (gap < stack.Count)
                Hit(stack[gap], stack[gap - 1]);
            for (int i = gap + 1; i < stack.Count; i++)
                Put(stack[i], stack[i - 1]);
        }
        // ToList lets the loop edit the stack, and Skip(1) keeps the ground.
        foreach (GameObject piece in stack.Skip(1).Where(p => p.GetComponent<Rigidbody2D>().constraints == RigidbodyConstraints2D.None).ToList())
        {
            stack.Remove(piece);
            Fall(piece);
        }
        // New pieces are those with a TrashCol that are neither stacked nor fallen.
        foreach (GameObject piece in Host.Objects.Where(g => g.GetComponent<TrashCol>() && !stack.Contains(g) && !fallen.Contains(g)).ToList())
        {
            // Read on every pass, so a piece landed earlier in this step supports the next one.
            GameObject top = stack[stack.Count - 1];
            // The first piece always lands on the ground whatever its x. After that, with the top
            // at x 216, a piece at 270 (54 away) falls and one at 260 lands.
            if (stack.Count > 1 && Mathf.Abs(piece.transform.position.x - top.transform.position.x) > Reach)
            {
                Fall(piece);
                continue;
            }
            stack.Add(piece);
            Hit(piece, top);
        }
    }

    static void Fall(GameObject piece)
    {
        // Marked before the hit so the floor piece is never picked up again.
        fallen.Add(piece);
        Hit(piece, Floor);
    }

    static void Hit(GameObject piece, GameObject below)
    {
        Put(piece, below);
        // Delivered through SendMessage, as the engine would report a contact.
        piece.SendMessage("OnCollisionEnter2D", new Collision2D(below));
    }

    static void Put(GameObject piece, GameObject below)
    {
        Vector3 at = piece.transform.position;
        // Only y changes, and x and z are kept.
        piece.transform.position = new Vector3(at.x, below.transform.position.y + Height, at.z);
    }
}
