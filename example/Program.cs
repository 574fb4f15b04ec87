// The host: plays Unity's part for the game. It builds each scene's objects, runs frames, and
// turns typed commands into touches.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Seconds of game time in one simulated frame; every command that advances time does so in
    /// steps of this size.
    /// </summary>
    public const float Frame = 0.05f;

    static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null && Run(line))
        {
        }
    }

    /// <summary>Loads the boot scene, which goes on to the intro.</summary>
    public static void Start()
    {
        Scenes.Register();
        Application.LoadLevel("boot");
        Wait(0.2f);
    }

    public static void Wait(float seconds)
    {
        // Runs one frame per Frame step: for 0.2 seconds that is t = 0, 0.05, 0.1 and 0.15, so
        // four frames, and the 1e-4 margin keeps float rounding in the running sum from adding a
        // fifth.
        for (float t = 0; t < seconds - 1e-4f; t += Frame) Host.RunFrame(Frame);
    }

    /// <summary>Runs one command; false on quit.</summary>
    public static bool Run(string line)
    {
        // Splits into at most two parts, so a name with spaces, such as "tap Main Camera", stays
        // whole as the argument.
        string[] words = line.Trim().Split(new[] { ' ' }, 2);
        string arg = words.Length > 1 ? words[1].Trim() : string.Empty;
        switch (words[0])
        {
            case "quit":
                return false;
            case "wait":
                Wait(float.Parse(arg, CultureInfo.InvariantCulture));
                return true;
            case "show":
                foreach (GameObject go in Host.Objects)
                {
                    UILabel label = go.GetComponent<UILabel>();
                    // Only labels on objects active in the hierarchy are listed, so text inside
                    // hidden panels is left out.
                    if (label != null && go.activeInHierarchy) Console.WriteLine(go.name + ": " + label.text);
                }
                return true;
            case "key":
                if (arg == "escape") Host.KeyDown(KeyCode.Escape);
                Host.RunFrame(Frame);
                return true;
            case "tap":
            case "press":
            case "release":
            case "touch":
                Touch(words[0], arg);
                return true;
            case "":
                return true;
        }
        Console.WriteLine("commands: tap|press|release|touch NAME, key escape, wait SECONDS, show, quit");
        return true;
    }

    static void Touch(string how, string name)
    {
        GameObject go = Host.Find(name);
        Collider collider = go == null ? null : go.GetComponent<Collider>();
        // A missing object or one whose collider is disabled is refused, but an object with no
        // collider at all can still be tapped.
        if (go == null || (collider != null && !collider.enabled))
        {
            Console.WriteLine("nothing to " + how + " named " + name);
            return;
        }
        if (how == "touch")
        {
            // A touch goes through the host's position-based touch instead of an event manager.
            Host.Touch(go.transform.position);
            Host.RunFrame(Frame);
            return;
        }
        // NGUI hands a touch to the nearest event manager above the touched object.
        GUIEventManager manager = null;
        for (Transform t = go.transform; t != null && manager == null; t = t.parent)
            manager = t.GetComponent<GUIEventManager>();
        if (manager == null) return;
        // A tap runs both branches: press, then release and click, with a frame after each so the
        // game reacts in between.
        if (how != "release")
        {
            manager.OnPress(go);
            Host.RunFrame(Frame);
        }
        if (how != "press")
        {
            manager.OnRelease(go);
            manager.OnClick(go);
            Host.RunFrame(Frame);
        }
    }
}
