// The engine's part, not the game's: the two scenes that the scripts load by name, made of plain
// GameObjects with the project's own scripts on them and their fields set as the Inspector would.
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// LoadScene looks the name up here and runs the builder after clearing the old scene's
    /// objects, so these names must match the ones passed to LoadScene.
    /// </summary>
    public static void Register()
    {
        SceneManager.Register("MainMenu", MainMenu);
        SceneManager.Register("SampleScene", SampleScene);
    }

    /// <summary>
    /// Build order matters. It becomes the order of Engine.objects, which fixes the order of Start
    /// and Update calls and what Find and FindObjectsOfType return first.
    /// </summary>
    public static void MainMenu()
    {
        Obj("Main Camera", 0, 0, null, "MainCamera").AddComponent<Camera>();
        Text mode = Label("Mode", null);
        GameObject rating = Obj("RatingPanel", 0, 0, null, null);
        rating.SetActive(false);
        GameObject hPanel = Obj("HeroPanel", 0, 0, null, NamingSpaces.heroPaneltag);
        Box(hPanel, 4, 6);
        Animator hAnim = hPanel.AddComponent<Animator>();
        // ForFirstTime comes first: the scripts after it read what it writes on a first start.
        Add<ForFirstTime>(Obj("FirstTime", 0, 0, null, null), "toughText", mode, "ratingPanel", rating);
        Add<AllButtonsScript>(Obj("Buttons", 0, 0, null, null), "anim", hAnim, "hPanel", hPanel,
            "bs", Obj("Click", 0, 0, null, null).AddComponent<AudioSource>(), "toughText", mode, "ratingPanel", rating);
        Obj("PlayServices", 0, 0, null, null).AddComponent<PlayServicesAndAdsScript>();
        GameObject[] heroes = Heroes(null);
        Add<ForActiveCharcterScript>(Obj("MenuHeroes", 0, 0, null, null), "chObjs", heroes);
        Image[] images = new Image[4];
        Sprite[] bought = new Sprite[4];
        GameObject[] cherries = new GameObject[4];
        // Four hero buttons one unit apart at x -1.5, -0.5, 0.5 and 1.5 (i - 1.5). They are priced
        // 0, 10, 20 and 30 (i * 10), with num running 1 to 4. The price label and cherryRequired
        // get the same number.
        for (int i = 0; i < 4; i++)
        {
            // Positions are world coordinates set before parenting; SetParent keeps them, and with
            // the panel at the origin they equal the local ones.
            GameObject button = Obj("HeroButton" + (i + 1), i - 1.5f, 0, hPanel.transform, null);
            images[i] = button.AddComponent<Image>();
            images[i].sprite = new Sprite();
            Text price = Label("Price" + (i + 1), button.transform);
            price.text = (i * 10).ToString();
            cherries[i] = Obj("CherryIcon" + (i + 1), i - 1.5f, -0.5f, button.transform, null);
            bought[i] = new Sprite();
            Add<ForUnlockingButtons>(button, "cherryRequired", i * 10, "mImage", images[i], "chSprite", bought[i],
                "text", price, "chObjs", heroes, "num", i + 1);
        }
        // The panel is hidden only after its buttons exist. Their scripts have had Awake already,
        // but Start and Update wait until the panel is shown, as frames skip objects not active in
        // the hierarchy.
        hPanel.SetActive(false);
        // This Cherries label is made inside the argument list, so it comes after the hero buttons
        // in object order.
        Add<HerosPanel>(Obj("HeroShop", 0, 0, null, null), "cherryText", Label("Cherries", null), "btn", images,
            "sprites", bought, "cherries", cherries, "hPanel", hPanel.transform, "toughText", mode);
    }

    public static void SampleScene()
    {
        GameObject cam = Obj("Main Camera", 0, 0, null, "MainCamera");
        cam.AddComponent<Camera>();
        Add<CameraScript>(cam, "offset", new Vector3(0, 0, 0), "speed", 2f);
        // The camera carries the stop sensor, the collector and the kill zone along.
        Box(Obj("CamStop", 2.8f, 0, cam.transform, null), 0.2f, 10).gameObject.AddComponent<StopCamera>();
        BoxCollider2D collector = Box(Obj("Collector", 0, 0, cam.transform, null), 1, 20);
        collector.gameObject.AddComponent<CollectorScript>();
        // Children follow the camera, since a child's world position is the parent's plus its
        // local one: CamStop rides 2.8 units to its right and KillZone 6 below.
        GameObject kill = Obj("KillZone", 0, -6, cam.transform, null);
        Box(kill, 20, 1);
        Add<GameOverScript>(kill, "dead", kill.AddComponent<AudioSource>());

        Text score = Label("Score", null);
        Text cherryText = Label("Cherries", null);
        GameObject manual = Obj("Manual", 0, 0, null, null);
        GameObject over = Obj("GameOver", 0, 0, null, null);
        Animator overAnim = over.AddComponent<Animator>();
        Text best = Label("Best", over.transform);
        Text onlySc = Label("FinalScore", over.transform);
        GameObject newSc = Obj("NewBest", 0, 0, over.transform, null);
        over.SetActive(false);
        // This Buttons object gets only the game-over animator and a click source on GameOver; its
        // other fields keep their defaults.
        Add<AllButtonsScript>(Obj("Buttons", 0, 0, null, null), "anim", overAnim, "bs", over.AddComponent<AudioSource>());

        // The player stands over the starting platform. Both sit at x -1.5; the player's box spans
        // y -2.8 to -2.0 and the platform's y -3.9 to -2.9.
        GameObject player = Obj("Player", -1.5f, -2.4f, null, "Player");
        Box(player, 0.5f, 0.8f);
        Add<PlayerMovement>(player, "score", score, "player", player.AddComponent<Rigidbody2D>(),
            "powerBar", Obj("PowerBar", 0, 0, null, null).AddComponent<Slider>(), "anim", player.AddComponent<Animator>());
        Add<CherryCounterScript>(player, "cherryText", cherryText);
        // These four heroes are children of the player, so they move with it; the menu's four are
        // roots.
        Add<ForActiveCharcterScript>(player, "chObjs", Heroes(player.transform));

        BoxCollider2D first = Box(Obj("Platform", -1.5f, -3.4f, null, null), 2, 1);
        first.gameObject.AddComponent<OnPlatformHit>();
        // The spawner gets two plain and two cherry platform prefabs, each pair 2 and 1.5 wide,
        // plus the starting platform's collider.
        Add<BarSpwanner>(Obj("BarSpawner", 0, 0, null, null), "bar", new GameObject[] { Bar("Bar1", 2, false), Bar("Bar2", 1.5f, false) },
            "cherryBar", new GameObject[] { Bar("CherryBar1", 2, true), Bar("CherryBar2", 1.5f, true) },
            "cameraPos", cam.transform, "firstPlat", first);

        // Both tiles are destroyed templates tagged back; the first tile's 5 by 10 collider is
        // also passed as back.
        GameObject[] tiles = { Prefab(Box(Obj("Tile1", 0, 0, null, "back"), 5, 10).gameObject), Prefab(Box(Obj("Tile2", 0, 0, null, "back"), 5, 10).gameObject) };
        GameObject back1 = Box(Obj("Back1", 0, 0, null, null), 5, 10).gameObject;
        GameObject back2 = Box(Obj("Back2", 0, 0, null, null), 5, 10).gameObject;
        back1.SetActive(false);
        back2.SetActive(false);
        Add<BackSpwanner>(Obj("BackSpawner", -5, 0, null, null), "back", tiles[0].GetComponent<BoxCollider2D>(), "backObj", tiles,
            "prevPos", Obj("BackStart", -5, 0, null, null).transform, "back1", back1, "back2", back2);
        Add<ItsPos>(Obj("Sky", 0, 5, null, null), "cameraPos", cam.transform);

        // GameManager is added last, after every object its fields name. Its fields are still set
        // only after its Awake has run.
        Add<GameManager>(Obj("GameManager", 0, 0, null, null), "scoreText", score, "cherryText", cherryText, "goObject", over,
            "anim", overAnim, "best", best, "onlySc", onlySc, "newSc", newSc, "scoreTxtObj", score.gameObject, "manual", manual,
            "forCamPos", collector.transform, "forCamPosCol", collector, "camPos", cam.transform);
    }

    // A platform: its score trigger, the camera's stop marker, a pole and, on cherry ones, a cherry.
    static GameObject Bar(string name, float width, bool cherry)
    {
        GameObject bar = Obj(name, 0, 0, null, null);
        Box(bar, width, 1);
        bar.AddComponent<OnPlatformHit>();
        // Children are made in a fixed order that Program relies on: 0 ScoreTrigger, 1 StopCam, 2
        // Pole and, on cherry platforms, 3 Cherry.
        GameObject trigger = Obj("ScoreTrigger", 0, 0.6f, bar.transform, null);
        // The bar spans y -0.5 to 0.5 around its centre, so the trigger, centred at 0.6 and 0.2
        // high, covers 0.5 to 0.7 on its top.
        Box(trigger, width, 0.2f);
        Add<ScroingScript>(trigger, "score", trigger.AddComponent<AudioSource>());
        Box(Obj("StopCam", 1.5f, 0, bar.transform, "stopCam"), 0.2f, 1);
        // Centred 2 below and 3 high, the pole spans y -3.5 to -0.5, hanging from the bar's bottom
        // edge.
        Box(Obj("Pole", 0, -2, bar.transform, "pole"), 0.3f, 3);
        if (cherry)
        {
            Box(Obj("Cherry", 0, 1, bar.transform, "ch"), 0.3f, 0.3f);
        }
        return Prefab(bar);
    }

    // A prefab stays out of the running scene; Instantiate copies it in.
    static GameObject Prefab(GameObject go)
    {
        // Destroy takes the object and its children out of Engine.objects, so they get no frames
        // and are not found. They keep their components, which Instantiate copies.
        Object.Destroy(go);
        return go;
    }

    static GameObject[] Heroes(Transform parent)
    {
        GameObject[] heroes = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            heroes[i] = Obj("Hero" + (i + 1), 0, 0, parent, null);
        }
        return heroes;
    }

    /// <summary>
    /// x and y are world coordinates, not offsets from the parent: position is set first and
    /// SetParent keeps it.
    /// </summary>
    static GameObject Obj(string name, float x, float y, Transform parent, string tag)
    {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, y, 0);
        if (parent != null)
        {
            go.transform.SetParent(parent);
        }
        if (tag != null)
        {
            go.tag = tag;
        }
        return go;
    }

    static Text Label(string name, Transform parent)
    {
        return Obj(name, 0, 0, parent, null).AddComponent<Text>();
    }

    static BoxCollider2D Box(GameObject go, float width, float height)
    {
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        return box;
    }

    // Adds a script and sets its [SerializeField] fields, given as name and value pairs.
    static T Add<T>(GameObject go, params object[] fields) where T : Component, new()
    {
        // AddComponent runs Awake at once, so Awake sees every listed field still at its default;
        // the fields are set only afterwards.
        T script = go.AddComponent<T>();
        for (int i = 0; i < fields.Length; i += 2)
        {
            // Pairs must be complete, or an odd count throws. A name with no matching field makes
            // GetField return null and the call throw, and a value of the wrong type makes
            // SetValue throw.
            typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, fields[i + 1]);
        }
        return script;
    }
}
