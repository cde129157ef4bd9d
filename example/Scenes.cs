// The scenes as Unity's editor would hold them: each builder creates a scene's objects under the names
// the scripts look up, sets the public fields and wires the buttons as the Inspector would.
using System;
using System.Collections.Generic;
using EasyMobile.Demo;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Every name other than mainmenu builds the same level, so all 29 levels share one layout.
    /// </summary>
    public static void Build(string scene)
    {
        if (scene == "mainmenu")
        {
            MainMenu();
        }
        else
        {
            Level();
        }
    }

    /// <summary>
    /// Objects start active unless asked; an inactive parent keeps all its children out of
    /// activeInHierarchy, which is how the select menus hide their buttons.
    /// </summary>
    private static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject gameObject = new GameObject(name);
        if (parent != null)
        {
            gameObject.transform.parent = parent.transform;
        }
        gameObject.SetActive(active);
        return gameObject;
    }

    /// <summary>
    /// Creates an object holding one component T and returns the component, not the object.
    /// </summary>
    private static T Add<T>(string name, GameObject parent = null) where T : Component, new()
    {
        return Make(name, parent).AddComponent<T>();
    }

    /// <summary>
    /// A null action leaves the button with no listener.
    /// </summary>
    private static GameObject Button(string name, GameObject parent, UnityAction onClick)
    {
        Button button = Add<Button>(name, parent);
        if (onClick != null)
        {
            button.onClick.AddListener(onClick);
        }
        return button.gameObject;
    }

    // An object with a collider, tagged; a trigger when asked.
    private static GameObject Solid(string name, string tag, bool trigger = false, GameObject parent = null)
    {
        GameObject gameObject = Make(name, parent);
        gameObject.tag = tag;
        // isTrigger decides what EngineLoop.Touch delivers: a trigger on either side gives
        // OnTriggerEnter2D to both objects.
        gameObject.AddComponent<Collider2D>().isTrigger = trigger;
        return gameObject;
    }

    private static void MainMenu()
    {
        GameObject menu = Make("MainMenu");
        MainMenuScript main = menu.AddComponent<MainMenuScript>();
        // The same ScoreKeeperScript is handed to the bike menu below, so both menus read one
        // score holder.
        main.scoreKeeper = menu.AddComponent<ScoreKeeperScript>();
        menu.AddComponent<AudioSource>();
        // Gives null when no btn file sits in Resources; an AudioSource then plays nothing for the
        // button sound.
        main.btnSound = Resources.Load("btn") as AudioClip;

        main.soundOnOffToggle = Add<Toggle>("soundOnOff");
        // isOn is set before the listener is added, so building the menu does not call
        // soundOnOffAction; the listener drops the new value and lets the script read the toggle
        // itself.
        main.soundOnOffToggle.isOn = true;
        main.soundOnOffToggle.onValueChanged.AddListener(on => main.soundOnOffAction());
        main.soundOnOff = main.soundOnOffToggle.gameObject;
        main.play = Button("play", null, main.playAction);
        main.bikeSelect = Button("bikeSelect", null, main.bikeSelectAction);
        main.back = Button("back", null, main.goToMainMenu);
        main.back.SetActive(false);
        Button("freeGold", null, main.getFreeGold);
        Button("acquireFreeGoldText", null, null);
        main.TotalPointsText = Add<Text>("totalPoints");
        main.totalPoints = main.TotalPointsText.gameObject;
        main.totalPoints.SetActive(false);

        // The three submenus start inactive, so none of their buttons can be found until a menu
        // action shows them.
        main.bikeSelectMenu = Make("bikeSelectMenu", null, false);
        BikeSelectMenuScript bikes = main.bikeSelectMenu.AddComponent<BikeSelectMenuScript>();
        bikes.scoreKeeper = main.scoreKeeper;
        bikes.bikeSelectionPanel = Add<RectTransform>("panel", main.bikeSelectMenu);
        GameObject panel = bikes.bikeSelectionPanel.gameObject;
        // Each bike button carries a "selected" marker; only bikes 2 and 3 also get lock and
        // points children.
        bikes.bike1Selected = Make("selected", Button("bike1", panel, bikes.selectBike1));
        GameObject bike2 = Button("bike2", panel, bikes.selectBike2);
        bikes.bike2Selected = Make("selected", bike2);
        bikes.bike2lock = Make("lock", bike2);
        bikes.bike2points = Make("points", bike2);
        GameObject bike3 = Button("bike3", panel, bikes.selectBike3);
        bikes.bike3Selected = Make("selected", bike3);
        bikes.bike3lock = Make("lock", bike3);
        bikes.bike3points = Make("points", bike3);

        main.chapterSelect = Make("chapterSelect", null, false);
        // Each lambda holds its own chapter number, so the two buttons pass 1 and 2.
        Button("chapter1", main.chapterSelect, () => main.chapterSelectAction(1));
        Button("chapter2", main.chapterSelect, () => main.chapterSelectAction(2));
        // Chapter 1 gets levels 1..18 (18 buttons) and chapter 2 levels 19..29 (11 buttons),
        // together the 29 levels of the build list.
        main.levelSelectChapter1 = LevelSelect(1, 1, 18);
        main.levelSelectChapter2 = LevelSelect(2, 19, 29);

        GameObject music = Make("music");
        music.AddComponent<backgroundMusic>();
        music.AddComponent<AudioSource>();
        Add<Text>("juli_text");
        GameObject swatch = Make("colorChooser");
        swatch.AddComponent<Image>().color = new Color(1, 0.5f, 0);
        swatch.AddComponent<Button>();
        swatch.AddComponent<ColorChooser>();
    }

    // Levels first..last, each a button on the panel; every level but the first has a lock.
    private static GameObject LevelSelect(int chapter, int first, int last)
    {
        GameObject menu = Make("levelSelectChapter" + chapter, null, false);
        LevelSelectMenu select = menu.AddComponent<LevelSelectMenu>();
        select.myChapter = chapter;
        select.levelSelectPanel = Add<RectTransform>("panel", menu);
        List<GameObject> locks = new List<GameObject>();
        for (int level = first; level <= last; level++)
        {
            // A copy for each pass: the lambdas would otherwise share the loop variable, which
            // ends at last + 1, and every button would select 19 in chapter 1.
            int chosen = level;
            GameObject button = Button(level.ToString(), select.levelSelectPanel.gameObject, () => select.selectLevel(chosen));
            // Only level 1 goes without a lock, so chapter 1 gets 17 locks and chapter 2 gets 11;
            // locks[0] is level 2 in chapter 1 but level 19 in chapter 2.
            if (level > 1)
            {
                locks.Add(Make("lock", button));
            }
        }
        select.locks = locks.ToArray();
        return menu;
    }

    private static void Level()
    {
        // Named SceneController, the name Host's ad command looks up.
        GameObject controller = Make("SceneController");
        SceneConrtoller scene = controller.AddComponent<SceneConrtoller>();
        scene.scoreKeeper = controller.AddComponent<ScoreKeeperScript>();
        controller.AddComponent<AudioSource>();
        scene.guiTimeText = Add<Text>("time");
        Button("pause", null, scene.pauseResumeGame);
        Button("doubleGold", null, scene.getDoubleGold);
        Button("acquireDoubleGoldText", null, null);
        Make("bg", Make("PauseCanvas"));

        // SceneConrtoller.Start finds these by path and wires their buttons itself.
        GameObject panels = Make("gamecompleteObject");
        // Two menubackground and two watchAd objects exist; each is told apart only by its
        // parent's name in the path.
        Buttons(Make("menubackground", Make("levelComplete", panels)), "repeat", "next", "mainmenu");
        Buttons(Make("menubackground", Make("gameover_Adload", panels)), "LevelSkip", "mainmenu", "repeat");
        Buttons(Make("menubackground", Make("gameover_AdNotLoad", panels)), "mainmenu", "repeat1");
        Buttons(Make("watchAd", Make("bg1", panels)), "no", "yes");
        Buttons(Make("watchAd", Make("skipLevel", panels)), "nextLevel");
        // Each result label holds a child text of its own: finalscore/score, finaltime/thetime,
        // bestscore/thebestscore.
        Add<Text>("score", Add<Text>("finalscore", panels).gameObject);
        Add<Text>("thetime", Add<Text>("finaltime", panels).gameObject);
        Add<Text>("thebestscore", Add<Text>("bestscore", panels).gameObject);

        // One control object for each action, named after the enum value with its first letter
        // lowercased, e.g. a value Xy gives the object "xy".
        foreach (ControlButtonScript.myAction action in Enum.GetValues<ControlButtonScript.myAction>())
        {
            string name = action.ToString();
            Add<ControlButtonScript>(char.ToLower(name[0]) + name.Substring(1)).action = action;
        }

        GameObject bike = Solid("bike", "bikebody");
        // BikeController gets the level's SceneConrtoller here, as its Inspector field would.
        bike.AddComponent<BikeController>().sceneController = scene;
        bike.AddComponent<Rigidbody2D>();
        Solid("rider", "player", false, bike);
        // ground is solid and finish a trigger, so touching the bike to ground ends the level as a
        // fall and touching it to finish ends it as finished.
        Solid("ground", "ground");
        Solid("finish", "finish", true);
        // The two zones are untagged triggers that differ only in slowTime.
        Solid("slowZone", "Untagged", true).AddComponent<SlowOrSpeedTime>().slowTime = true;
        Solid("speedZone", "Untagged", true).AddComponent<SlowOrSpeedTime>().slowTime = false;

        Make("tnt").AddComponent<TNTScript>().transform.position = new Vector3(100, 0, 0);
        Box("box1", new Vector3(150, 0, 0));
        Box("box2", new Vector3(100, 400, 0));

        GameObject spider = Make("spider");
        spider.AddComponent<Rigidbody2D>();
        spider.AddComponent<piderrotatetest>();
        GameObject snow = Make("snow");
        snow.AddComponent<ParticleSystem>();
        snow.AddComponent<Renderer>();
        snow.AddComponent<SnowFallScript>();
        Make("Main Camera").AddComponent<camMove>().transform.localPosition = new Vector3(0, 0, -10);
    }

    /// <summary>
    /// Adds plain buttons with no listener under parent, in the order given.
    /// </summary>
    private static void Buttons(GameObject parent, params string[] names)
    {
        foreach (string name in names)
        {
            Add<Button>(name, parent);
        }
    }

    /// <summary>
    /// A box is a solid tagged box with a rigidbody, so the physics loop steps it at each fixed
    /// step while it is active.
    /// </summary>
    private static void Box(string name, Vector3 position)
    {
        GameObject box = Solid(name, "box");
        box.AddComponent<Rigidbody2D>();
        box.transform.position = position;
    }
}
