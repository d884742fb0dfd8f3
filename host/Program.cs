/*
 * Drives the game without a Unity player. Main picks the settings path and data folder, Start
 * loads the first scene, and each line read from standard input goes to Run, which acts on one
 * command and then steps one frame. Commands reach the game through reflection (Click), Input
 * flags (key, drag), an OnTriggerEnter message (Touch) or a printout (Look). The loop ends when
 * input runs out or Application.quit is set.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// The start: plays the Unity player's part. It loads the first scene, runs frames of a fixed
/// length, and turns typed commands, one a line, into clicks, keys, drags and finish-line touches.
/// </summary>
public static class Program
{
    /// <summary>
    /// Most commands end with one frame of this length, and "wait 1" steps thirty of them.
    /// </summary>
    public const float FrameLength = 1 / 30f;

    public static void Main(string[] args)
    {
        string settings = Path.Combine(AppContext.BaseDirectory, "settings.xml");
        string data = Path.Combine(AppContext.BaseDirectory, "data");
        for (int i = 0; i < args.Length; i++)
        {
            // "--data" takes the next argument as the data folder. Any other argument replaces the
            // settings path, so the last one given wins.
            if (args[i] == "--data") data = args[++i];
            else settings = args[i];
        }
        Start(settings, data);
        string line;
        while (!Application.quit && (line = Console.ReadLine()) != null)
        {
            // Piped commands are echoed, so a transcript shows each command above the output it
            // causes.
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            Run(line);
        }
    }

    /// <summary>Registers the scenes, points the data folder and loads the first scene.</summary>
    public static void Start(string settingsUrl, string dataFolder)
    {
        Application.persistentDataPath = dataFolder;
        Directory.CreateDirectory(dataFolder);
        Scenes.Register(settingsUrl);
        Player.Load(Scenes.First);
        // This first frame lets the new scene's behaviours run Start before any command arrives.
        Player.Frame(FrameLength);
    }

    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and lines starting with # step no frame.
        if (words.Length == 0 || words[0].StartsWith("#")) return;
        try
        {
            switch (words[0])
            {
                // The words after the method name are joined into one argument, so "click A.B two
                // words" passes "two words". With no further words the argument is null.
                case "click": Click(words[1], words.Length > 2 ? string.Join(" ", words.Skip(2)) : null); break;
                // The key is set before the frame stepped at the end of Run, and that frame ends
                // with Input.Clear.
                case "key": Input.keyDown = Enum.Parse<KeyCode>(words[1]); break;
                case "drag": Drag(words.Skip(1).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray()); break;
                case "touch": Touch(words[1]); break;
                // wait and look return here, so they skip the frame stepped below. wait steps its
                // own frames.
                case "wait": Wait(float.Parse(words[1], CultureInfo.InvariantCulture)); return;
                case "look": Look(); return;
                default: Console.WriteLine("Commands: click Component.Method [argument], key KeyCode, drag x1 y1 x2 y2, touch Tag, wait seconds, look"); return;
            }
        }
        catch (Exception e)
        {
            // A missing word, a bad number or an unknown name prints its reason, and no frame is
            // stepped.
            Console.WriteLine("Cannot " + line + ": " + e.Message);
            return;
        }
        Player.Frame(FrameLength);
    }

    public static void Wait(float seconds)
    {
        // The frame count is rounded up, less a small margin so that float error cannot add a
        // frame. 0.1 s gives 3 frames, and 1 s gives 30 rather than 31.
        for (int frames = (int)Math.Ceiling(seconds / FrameLength - 0.001); frames > 0 && !Application.quit; frames--) Player.Frame(FrameLength);
    }

    /// <summary>A UI button press: a public method of the active component, with its argument.</summary>
    static void Click(string target, string argument)
    {
        string[] parts = target.Split('.');
        // The type is looked up by the name exactly as typed, in the assembly that holds
        // VelmeTorConfigs.
        Type type = typeof(VelmeTorConfigs).Assembly.GetType(parts[0]) ?? throw new ArgumentException("no component " + parts[0]);
        Object component = Object.FindObjectOfType(type) ?? throw new ArgumentException("no active " + parts[0]);
        MethodInfo method = type.GetMethod(parts[1], BindingFlags.Public | BindingFlags.Instance) ?? throw new ArgumentException("no method " + parts[1]);
        // Every parameter gets the same argument: int parameters parse it and the others take the
        // string. With no argument, int.Parse throws and Run reports "Cannot ...".
        object[] args = method.GetParameters().Select(p => p.ParameterType == typeof(int) ? int.Parse(argument) : (object)argument).ToArray();
        try
        {
            method.Invoke(component, args);
        }
        catch (TargetInvocationException e)
        {
            // An exception thrown inside the game method is logged, and Run still steps its frame.
            Debug.LogException(e.InnerException);
        }
    }

    static void Drag(float[] p)
    {
        // The drag presses at the first point, holds at the second point on the next frame, and
        // releases on the frame that Run steps afterwards.
        Input.mousePosition = new Vector3(p[0], p[1], 0);
        Input.mouseDown = Input.mouseHeld = true;
        Player.Frame(FrameLength);
        Input.mousePosition = new Vector3(p[2], p[3], 0);
        Input.mouseHeld = true;
        Player.Frame(FrameLength);
        Input.mouseUp = true;
    }

    /// <summary>The active object with that tag enters the finish line.</summary>
    static void Touch(string tag)
    {
        GameObject vehicle = GameObject.FindWithTag(tag) ?? throw new ArgumentException("no active " + tag);
        // Only the first active FinishPointScript is hit, and the vehicle's Collider is passed as
        // the message argument.
        Object finish = Object.FindObjectOfType(typeof(FinishPointScript)) ?? throw new ArgumentException("no finish line");
        ((FinishPointScript)finish).gameObject.SendMessage("OnTriggerEnter", vehicle.GetComponent<Collider>());
    }

    /// <summary>Prints the loaded scene and its active objects as a tree, with texts and sprite sizes.</summary>
    public static void Look()
    {
        Console.WriteLine("Scene " + Player.scene);
        // Roots are active objects with no parent. Inactive children are left out, and each level
        // is indented two more spaces.
        foreach (Transform root in Object.FindObjectsOfType(typeof(Transform)).Cast<Transform>().Where(t => t.parent == null)) Look(root, "  ");
    }

    static void Look(Transform t, string indent)
    {
        Text text = t.GetComponent<Text>();
        Image image = t.GetComponent<Image>();
        Console.WriteLine(indent + t.name + (text != null ? " \"" + text.text + "\"" : "")
            + (image != null ? " [" + (image.sprite != null ? image.sprite.rect.width + "x" + image.sprite.rect.height : "no sprite") + "]" : ""));
        for (int i = 0; i < t.childCount; i++)
            if (t.GetChild(i).gameObject.activeInHierarchy) Look(t.GetChild(i), indent + "  ");
    }
}
