/*
 * The host: does the Unity engine's part for the game's scripts, and no more. It builds the three
 * scenes in code (0 menu, 1 loading, 2 level), setting each field as the Unity inspector would,
 * loads scene 0 and reads one command a line, running frames of 0.05 s:
 * show, click NAME, key KEY SECONDS, touch X Y SECONDS, wait SECONDS, quit.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public const float frameLength = 0.05f;
    private static readonly Sprite star = new Sprite { name = "star" }, starGrey = new Sprite { name = "starGrey" };
    private static readonly string[] typeNames = { "Brick", "Grass", "Ice", "Desert" };
    private static readonly Color[] typeColours = { new Color(0.6f, 0.3f, 0.2f), new Color(0.3f, 0.6f, 0.2f), new Color(0.6f, 0.8f, 1f), new Color(0.9f, 0.8f, 0.5f) };
    private const string usage = "commands: show, click NAME, key KEY SECONDS, touch X Y SECONDS, wait SECONDS, quit";

    public static void Main()
    {
        start();
        Console.WriteLine(usage);
        string line;
        while ((line = Console.ReadLine()) != null && command(line)) { }
        SceneManager.unload();
    }

    /// <summary>Registers the scenes and loads the menu.</summary>
    public static void start()
    {
        SceneManager.register(0, buildMenu);
        SceneManager.register(1, buildLoading);
        SceneManager.register(2, buildLevel);
        SceneManager.load(0);
        settle();
    }

    /// <summary>Runs one command; false once the player quits or the game has quit.</summary>
    public static bool command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string verb = words.Length > 0 ? words[0] : "";
        float seconds = 0, x = 0, y = 0;
        KeyCode key = KeyCode.None;
        bool valid = verb == "show" || verb == "quit"
            || (verb == "click" && words.Length == 2)
            || (verb == "wait" && words.Length == 2 && number(words[1], out seconds))
            || (verb == "key" && words.Length > 1 && Enum.TryParse(words[1], true, out key) && (key == KeyCode.Escape || (words.Length == 3 && number(words[2], out seconds))))
            || (verb == "touch" && words.Length == 4 && number(words[1], out x) && number(words[2], out y) && number(words[3], out seconds));
        if (!valid)
        {
            Console.WriteLine(usage);
            return true;
        }
        if (verb == "quit")
            return false;
        if (verb == "show")
            Console.Write(show());
        if (verb == "click")
            click(words[1]);
        if (key == KeyCode.Escape)
            Input.keysDown.Add(key);
        else if (verb == "key")
        {
            Input.keysHeld.Add(key);
            frames(seconds);
            Input.keysHeld.Remove(key);
        }
        if (verb == "touch")
        {
            Input.touches = new[] { new Touch { position = new Vector2(x, y) } };
            frames(seconds);
            Input.touches = new Touch[0];
        }
        if (verb == "wait")
            frames(seconds);
        if (verb != "show")
            settle();
        return !Application.quitting;
    }

    private static bool number(string word, out float value)
    {
        return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }

    private static void frames(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / frameLength) && !Application.quitting; i++)
            SceneManager.frame(frameLength);
    }

    /// <summary>Runs a frame, and more while a scene loads, until the new scene has started.</summary>
    private static void settle()
    {
        string progress = "";
        while (!Application.quitting && (SceneManager.frame(frameLength) || SceneManager.busy))
            if (SceneManager.activeScene == 1 && progress != (progress = "loading " + GameObject.Find("Slider").GetComponent<Slider>().value + "%"))
                Console.WriteLine(progress);
    }

    private static void click(string name)
    {
        GameObject target = GameObject.Find(name);
        Button button = target?.GetComponent<Button>();
        Toggle toggle = target?.GetComponent<Toggle>();
        if (button != null && button.IsInteractable())
            button.onClick.Invoke();
        else if (toggle != null && toggle.IsInteractable())
            toggle.isOn = !toggle.isOn;
        else
            Console.WriteLine("no active button or toggle named " + name);
    }

    /// <summary>What the screen shows: texts, buttons with their stars, toggles, sliders, labels, the player.</summary>
    public static string show()
    {
        StringBuilder s = new StringBuilder();
        foreach (GameObject o in SceneManager.activeObjects())
        {
            Text text = o.GetComponent<Text>();
            GUIText guiText = o.GetComponent<GUIText>();
            Button button = o.GetComponent<Button>();
            Toggle toggle = o.GetComponent<Toggle>();
            Slider slider = o.GetComponent<Slider>();
            string stars = string.Concat(o.transform.Cast<Transform>().Select(t => t.GetComponent<Image>()).Where(i => i != null && i.name.StartsWith("Star") && i.gameObject.activeSelf).Select(i => i.sprite == star ? "*" : "-"));
            if (text != null && text.text != "" && text.color.a > 0 && o.transform.parent.GetComponent<Button>() == null)
                s.AppendLine(o.name + ": " + text.text.Replace("\n", " "));
            if (guiText != null && guiText.text != "")
                s.AppendLine(o.name + ": " + guiText.text);
            if (button != null)
                s.AppendLine("[" + o.name + "] " + (button.IsInteractable() ? button.GetComponentInChildren<Text>().text : "locked") + " " + stars);
            else if (stars != "")
                s.AppendLine(o.name + " " + stars);
            if (toggle != null)
                s.AppendLine("(" + o.name + (toggle.isOn ? " on)" : " off)"));
            if (slider != null)
                s.AppendLine(o.name + " " + slider.value);
        }
        foreach (string label in GUI.labels)
            s.AppendLine("label " + label);
        GameObject player = GameObject.Find("Player1");
        if (player != null)
        {
            Vector3 p = player.transform.position, f = player.transform.TransformDirection(Vector3.forward);
            double heading = (Math.Atan2(f.x, f.z) * 180 / Math.PI + 360) % 360;
            s.AppendLine(string.Format(CultureInfo.InvariantCulture, "player at {0:0.##}, {1:0.##} heading {2:0}", p.x, p.z, heading));
        }
        return s.ToString();
    }

    private static GameObject ui(string name, GameObject parent, params Type[] types)
    {
        GameObject o = new GameObject(name, new[] { typeof(RectTransform) }.Concat(types).ToArray());
        if (parent != null)
            o.transform.parent = parent.transform;
        return o;
    }

    private static Text label(string name, GameObject parent, string value = "")
    {
        Text text = ui(name, parent, typeof(Text)).GetComponent<Text>();
        text.text = value;
        return text;
    }

    private static Button button(string name, GameObject parent, Action onClick, string caption = "")
    {
        GameObject o = ui(name, parent, typeof(Image), typeof(Button));
        label(name + "Label", o, caption);
        Button button = o.GetComponent<Button>();
        if (onClick != null)
            button.onClick.AddListener(onClick);
        return button;
    }

    private static RectTransform[] starsOn(GameObject parent)
    {
        return Enumerable.Range(1, 3).Select(n =>
        {
            GameObject o = ui("Star" + n, parent, typeof(Image));
            o.GetComponent<Image>().sprite = starGrey;
            return (RectTransform)o.transform;
        }).ToArray();
    }

    private static void buildMenu()
    {
        GameObject canvas = ui("Canvas", null, typeof(Canvas), typeof(CanvasMenuManager));
        CanvasMenuManager menu = canvas.GetComponent<CanvasMenuManager>();
        Game game = new GameObject("Game", typeof(Game)).GetComponent<Game>();
        game.canvas = canvas.GetComponent<Canvas>();
        new GameObject("AndroidExit", typeof(AndroidExit));
        menu.star = star;
        menu.starGrey = starGrey;
        menu.textInfo = label("Info", canvas);
        menu.levelType = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            GameObject panel = ui(typeNames[i], canvas, typeof(Image), typeof(PanelButtons));
            Color c = typeColours[i];
            panel.GetComponent<Image>().color = c;
            PanelButtons panelButtons = panel.GetComponent<PanelButtons>();
            panelButtons.panelImage = (RectTransform)ui(typeNames[i] + "Border", panel, typeof(Image)).transform;
            panelButtons.panelImage.GetComponent<Image>().color = new Color(c.r * 0.6f, c.g * 0.6f, c.b * 0.6f);
            panelButtons.buttons = Enumerable.Range(1, 7).Select(n => button("Level" + n, panel, null)).ToArray();
            foreach (Button b in panelButtons.buttons)
                starsOn(b.gameObject);
            menu.levelType[i] = panel;
        }
        menu.btnBack = button("Back", canvas, menu.levelTypeDown, "<");
        menu.btnNext = button("Next", canvas, menu.levelTypeUp, ">");
        GameObject audio = ui("Audio", canvas, typeof(Toggle));
        audio.GetComponent<Toggle>().onValueChanged.AddListener(game.changeAudio);
        menu.btnAudio = (RectTransform)audio.transform;
        menu.btnRate = (RectTransform)button("Rate", canvas, game.leaveRating, "Rate").transform;
        GameObject radio = ui("RadioImages", canvas, typeof(ToggleGroup), typeof(RadioImages));
        menu.radioPanel = radio.GetComponent<RadioImages>();
        menu.radioPanel.toggleButtons = Enumerable.Range(1, 4).Select(n =>
        {
            Toggle toggle = ui("Radio" + n, radio, typeof(Toggle)).GetComponent<Toggle>();
            toggle.isOn = false;
            toggle.group = radio.GetComponent<ToggleGroup>();
            return toggle;
        }).ToArray();
    }

    private static void buildLoading()
    {
        LoadScene loader = new GameObject("LoadScene", typeof(LoadScene)).GetComponent<LoadScene>();
        loader.slider = ui("Slider", null, typeof(Slider)).GetComponent<Slider>();
    }

    private static Transform prefab(GameObject o, string tag, params GameObject[] children)
    {
        o.tag = tag;
        foreach (GameObject child in children)
            child.transform.parent = o.transform;
        return o.asPrefab().transform;
    }

    private static void buildLevel()
    {
        GameObject manager = new GameObject("LevelManager", typeof(LevelManager), typeof(TimeCounter), typeof(BonusCounter), typeof(MazeGenerate), typeof(AdGoogle), typeof(GotoMenu));
        LevelManager level = manager.GetComponent<LevelManager>();
        MazeGenerate maze = manager.GetComponent<MazeGenerate>();
        TimeCounter timer = manager.GetComponent<TimeCounter>();
        BonusCounter bonus = manager.GetComponent<BonusCounter>();
        timer.time_multiply = 1;
        GameObject player = new GameObject("Player1", typeof(CharacterController), typeof(AudioSource));
        player.transform.position = new Vector3(0, 1, 0);
        maze.player = player.transform;
        maze.maze = new GameObject("Maze");
        maze.directionalLight = new GameObject("Directional Light").transform;
        maze.timeTextVanish = 3;
        maze.mazeElements = Enumerable.Range(0, 4).Select(i =>
        {
            string type = typeNames[i];
            MazeElements elements = new GameObject(type + "Elements", typeof(MazeElements)).GetComponent<MazeElements>();
            elements.floor_10x10 = prefab(new GameObject("floor_" + type), "Untagged");
            elements.wall_02x02 = prefab(new GameObject("wall_02_" + type), "Untagged");
            elements.wall_08x02 = prefab(new GameObject("wall_08_" + type), "Untagged");
            elements.skybox = new Material { name = type + "Sky" };
            elements.rotateX = 50;
            elements.rotateY = -30 + 20 * i;
            elements.color = typeColours[i];
            return elements;
        }).ToArray();
        maze.exit = prefab(new GameObject("exit", typeof(Collider), typeof(LevelComplete)), "Untagged", new GameObject("particles", typeof(ParticleSystem)));
        AudioClip pick = new AudioClip { name = "pick" }, closed = new AudioClip { name = "door closed" }, opening = new AudioClip { name = "door opening" };
        Func<string, Transform> item = tag =>
        {
            GameObject o = new GameObject(tag, typeof(Collider), typeof(Animation), typeof(PickItem));
            o.GetComponent<PickItem>().sound = pick;
            return prefab(o, tag);
        };
        Func<string, Transform> door = tag =>
        {
            GameObject o = new GameObject(tag, typeof(Collider), typeof(DoorOpen));
            o.GetComponent<DoorOpen>().doorClosed = closed;
            o.GetComponent<DoorOpen>().doorOpening = opening;
            return prefab(o, tag, new GameObject("leaf", typeof(Animation)));
        };
        maze.coin = item("Coin");
        maze.key1 = item("Key1");
        maze.key2 = item("Key2");
        maze.key3 = item("Key3");
        maze.door1 = door("Door1");
        maze.door2 = door("Door2");
        maze.door3 = door("Door3");

        GameObject canvas = ui("CanvasUI", null, typeof(Canvas), typeof(CanvasManager));
        CanvasManager hud = canvas.GetComponent<CanvasManager>();
        hud.star = star;
        hud.starGrey = starGrey;
        maze.textLevel = label("LevelTitle", canvas);
        timer.txtTime = hud.txtTime = label("Time", canvas);
        bonus.txtBonusCount = hud.txtBonus = label("Coins", canvas);
        bonus.txtKey1Count = hud.txtKey1 = label("Keys1", canvas);
        bonus.txtKey2Count = hud.txtKey2 = label("Keys2", canvas);
        bonus.txtKey3Count = hud.txtKey3 = label("Keys3", canvas);

        GameObject map = ui("MapPanel", canvas, typeof(Image), typeof(PanelMapHelper));
        PanelMapHelper mapHelper = map.GetComponent<PanelMapHelper>();
        mapHelper.borderPanel = ui("BorderPanel", map, typeof(Image)).GetComponent<Image>();
        GameObject mapImage = ui("Map", map, typeof(RawImage), typeof(MazeGenerateTexture));
        mapHelper.textureImage = (RectTransform)mapImage.transform;
        mapHelper.textureImage.rect = new Rect(0, 0, 300, 300);
        level.mazeGenerateTexture = mapImage.GetComponent<MazeGenerateTexture>();
        level.mazeGenerateTexture.mapTexture = new Texture2D(314, 100);
        level.mazeGenerateTexture.terranTop = Enumerable.Range(0, 4).Select(i => new Texture2D(16, 16)).ToArray();
        mapHelper.textPanel = label("MapText", map);
        button("Close", map, mapHelper.closeLevelMap, "Close");
        level.mapHelper = map;

        GameObject win = ui("WinPanel", canvas);
        RectTransform[] winStars = starsOn(win);
        winStars[0].GetComponent<Image>().sprite = star;
        hud.star1 = winStars[0];
        hud.star2 = winStars[1];
        hud.star3 = winStars[2];
        hud.txtLevelEnd = label("LevelEnd", win);
        hud.btnNextLevel = button("NextLevel", win, level.btnNextClick, "Next");
        button("Repeat", win, level.btnRepeatClick, "Repeat");
        button("Menu", win, level.btnMenuClick, "Menu");
        win.SetActive(false);
        level.winPanel = (RectTransform)win.transform;

        GameObject rate = ui("RatePanel", canvas, typeof(PanelRateHelper));
        PanelRateHelper rateHelper = rate.GetComponent<PanelRateHelper>();
        rateHelper.txt1 = label("RateTitle", rate);
        rateHelper.txt2 = label("RateText", rate);
        rateHelper.txtRate = button("RateYes", rate, rateHelper.leaveRating).GetComponentInChildren<Text>();
        rateHelper.txtCancel = button("RateNo", rate, rateHelper.closePanel).GetComponentInChildren<Text>();
        rate.SetActive(false);
        level.ratePanel = (RectTransform)rate.transform;
        level.canvasUI = canvas.GetComponent<Canvas>();
        level.soundEndLevel = new AudioClip { name = "level complete" };

        GameObject analytics = new GameObject("Analytics", typeof(GoogleAnalyticsHelper), typeof(GoogleAnalyticsV4));
        level.gaHelper = analytics.GetComponent<GoogleAnalyticsHelper>();
        level.gaHelper.googleAnalytics = analytics.GetComponent<GoogleAnalyticsV4>();
        new GameObject("Minimap", typeof(Minimap)).GetComponent<Minimap>().target = player.transform;

        GameObject controls = new GameObject("Controls", typeof(BtnTouch), typeof(BtnTouchOld));
        BtnTouch touch = controls.GetComponent<BtnTouch>();
        BtnTouchOld touchTest = controls.GetComponent<BtnTouchOld>();
        Func<string, float, GUITexture> pad = (name, x) =>
        {
            GameObject o = new GameObject(name, typeof(GUITexture));
            o.transform.position = new Vector3(x, 0, 0);
            return o.GetComponent<GUITexture>();
        };
        Func<string, GUIText> overlay = name => new GameObject(name, typeof(GUIText)).GetComponent<GUIText>();
        touch.leftBtn = touchTest.leftBtn = pad("TouchForward", 0);
        touch.rightBtn1 = touchTest.rightBtn1 = pad("TouchLeft", 1);
        touch.rightBtn2 = touchTest.rightBtn2 = pad("TouchRight", 1);
        touch.keyForward = KeyCode.W;
        touch.keyRotateLeft = KeyCode.A;
        touch.keyRotateRight = KeyCode.D;
        touch.turnSpeed = 90;
        touch.moveSpeed = 2;
        touch.player = player.transform;
        touchTest.text1 = overlay("TouchText1");
        touchTest.text2 = overlay("TouchText2");
        touchTest.text3 = overlay("TouchText3");
        touch.text4 = touchTest.text4 = overlay("TouchText4");
        new GameObject("FPS", typeof(TestFPS)).GetComponent<TestFPS>().coolDown = 0.5f;
    }
}
