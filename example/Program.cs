// The example host: it plays the part of Unity's player (frames, scene loads), of the scenes'
// Inspector wiring (Scenes.cs) and of the Android side (ad events, UnitySendMessage), and takes one
// typed command a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using EasyMobile.Demo;
using SdkManager;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Reads commands from standard input until it ends; each command reaches the scripts only through
/// the calls a player or the Android side would make, and each is followed by frames so its effects
/// show up.
/// </summary>
public static class Host
{
    // The ad service's rewarded-video events, by the name typed after "ad".
    private static readonly Dictionary<string, string> adEvents = new Dictionary<string, string>
    {
        ["loaded"] = "Loaded", ["failed"] = "FailedToLoad", ["opened"] = "Opened", ["started"] = "Started",
        ["closed"] = "Closed", ["rewarded"] = "Rewarded", ["left"] = "LeftApplication",
    };

    /// <summary>
    /// Thrown for a command that parses but cannot be applied; Run prints its message in place of
    /// the generic unknown-command line.
    /// </summary>
    private class UsageError : Exception
    {
        public UsageError(string message) : base(message)
        {
        }
    }

    public static void Main(string[] args)
    {
        // ColorChooser raises a static event, so one subscription here prints every colour chosen
        // on the menu.
        ColorChooser.colorSelected += color => Console.WriteLine("colour: " + color);
        // An optional first argument sets the screen width in pixels, e.g. "800"; without one it
        // is 1280. A non-number throws from int.Parse and ends the program before any scene loads.
        Start(args.Length > 0 ? int.Parse(args[0]) : 1280);
        string line;
        // Stops at end of input, when ReadLine gives null; an empty line still goes through Run
        // and reports an unknown command.
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    /// <summary>
    /// Registers the build list and the scene builders, loads the main menu and runs one frame.
    /// </summary>
    public static void Start(int screenWidth)
    {
        Screen.width = screenWidth;
        // The build list in order: mainmenu, then level1 through level29, 30 names in all, every
        // one built by Scenes.Build.
        SceneManager.Register(new[] { "mainmenu" }.Concat(Enumerable.Range(1, 29).Select(n => "level" + n)), Scenes.Build);
        Application.LoadLevel("mainmenu");
        // This frame runs the menu scripts' Awake and Start, so the menu is in its start state
        // before the first command.
        EngineLoop.Frame();
    }

    /// <summary>
    /// Runs one typed command, then one frame (wait runs its own).
    /// </summary>
    public static void Run(string line)
    {
        // Empty entries are dropped, so extra spaces between words do not change the command:
        // "wait  0.5" is read as "wait 0.5".
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            // The seconds use invariant culture, so "0.5" parses the same in any locale;
            // EngineLoop.Run then runs round(0.5 × 60) = 30 frames.
            if (words.Length == 2 && words[0] == "wait")
            {
                EngineLoop.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                return;
            }
            Do(words);
        }
        catch (Exception e) when (e is UsageError || e is IndexOutOfRangeException || e is KeyNotFoundException || e is FormatException)
        {
            // Missing words, an unknown ad event name and an unreadable number land here and print
            // as an unknown command; a UsageError prints its own message.
            Console.WriteLine(e is UsageError ? e.Message : "unknown command: " + line);
        }
        catch (Exception e)
        {
            // The ad and sdk commands call by reflection, which wraps the script's exception in
            // TargetInvocationException; unwrapping names the script's own error.
            Exception cause = (e as TargetInvocationException)?.InnerException ?? e;
            Debug.LogError(cause.GetType().Name + ": " + cause.Message);
        }
        // Runs after either catch as well, so a failed command still advances the game by a frame.
        EngineLoop.Frame();
    }

    private static void Do(string[] words)
    {
        // No words at all fall to the default case and raise a UsageError.
        switch (words.Length == 0 ? "" : words[0])
        {
            case "click":
                GameObject clicked = Find(words[1]);
                Toggle toggle = clicked.GetComponent<Toggle>();
                // Button is checked first, so an object holding both a Button and a Toggle is
                // clicked as a button.
                if (clicked.GetComponent<Button>() != null)
                {
                    clicked.GetComponent<Button>().onClick.Invoke();
                }
                else if (toggle != null)
                {
                    toggle.isOn = !toggle.isOn;
                }
                else
                {
                    throw new UsageError("no button or toggle at " + words[1]);
                }
                break;
            case "press":
                // press and release split a tap, so a control can stay held across frames, e.g.
                // press, then "wait 1", then release.
                Find(words[1]).GetComponent<IPointerDownHandler>().OnPointerDown(new PointerEventData());
                break;
            case "release":
                Find(words[1]).GetComponent<IPointerUpHandler>().OnPointerUp(new PointerEventData());
                break;
            case "key":
                // The key reads as down in the frame that Run runs right after this command.
                EngineLoop.PressKey(Enum.Parse<KeyCode>(words[1]));
                break;
            case "touch":
                // e.g. "touch bike finish" gives both a trigger event because finish is built as a
                // trigger; "touch bike ground" gives both a collision.
                EngineLoop.Touch(Find(words[1]), Find(words[2]));
                break;
            case "send":
                // The message is at most one word, since the line is split on spaces; without a
                // third word an empty string is sent.
                Find(words[1]).SendMessage(words[2], words.Length > 3 ? words[3] : "");
                break;
            case "ad":
                // Only a level builds an object named SceneController, so this works only while a
                // level is loaded; e.g. "ad closed" calls HandleRewardBasedVideoClosed with a null
                // sender and empty event args.
                SceneConrtoller scene = Find("SceneController").GetComponent<SceneConrtoller>();
                typeof(SceneConrtoller).GetMethod("HandleRewardBasedVideo" + adEvents[words[1]]).Invoke(scene, new object[] { null, EventArgs.Empty });
                break;
            case "sdk":
                // Any public SdkBridge method by exact name; one with parameters gets the third
                // word or an empty string, one without gets none.
                MethodInfo request = typeof(SdkBridge).GetMethod(words[1]) ?? throw new UsageError("no SDK method " + words[1]);
                request.Invoke(SdkBridge.GetInstance(), request.GetParameters().Length == 0 ? null : new object[] { words.Length > 2 ? words[2] : "" });
                break;
            case "show":
                // One line per active object, giving its path and whatever state Describe finds.
                foreach (GameObject shown in EngineLoop.Objects.Where(o => o.activeInHierarchy))
                {
                    Console.WriteLine(Describe(shown));
                }
                break;
            default:
                throw new UsageError("unknown command: " + string.Join(" ", words));
        }
    }

    private static GameObject Find(string path)
    {
        // Turns a failed lookup into a usage message at once, before a null object reaches the
        // command.
        return GameObject.Find(path) ?? throw new UsageError("nothing active at " + path);
    }

    private static string PathOf(GameObject gameObject)
    {
        Transform parent = gameObject.transform.parent;
        // Walks up to the root, e.g. "gamecompleteObject/levelComplete/menubackground/next" for a
        // level's next button.
        return parent == null ? gameObject.name : PathOf(parent.gameObject) + "/" + gameObject.name;
    }

    private static string Describe(GameObject gameObject)
    {
        // States are appended in a fixed order: text, toggle, audio, then position and rotation to
        // one decimal for a physics body.
        string line = PathOf(gameObject);
        Text text = gameObject.GetComponent<Text>();
        Toggle toggle = gameObject.GetComponent<Toggle>();
        AudioSource audio = gameObject.GetComponent<AudioSource>();
        Rigidbody2D body = gameObject.GetComponent<Rigidbody2D>();
        if (text != null)
        {
            line += " text \"" + text.text + "\"";
        }
        if (toggle != null)
        {
            line += toggle.isOn ? " toggle on" : " toggle off";
        }
        if (audio != null)
        {
            line += audio.enabled ? " audio on" : " audio off";
        }
        if (body != null)
        {
            line += " at " + gameObject.transform.position + " rotation " + body.rotation.ToString("F1", CultureInfo.InvariantCulture);
        }
        return line;
    }
}
