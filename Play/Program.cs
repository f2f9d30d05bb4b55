// The start: what Unity would do around the scripts. It loads the Menu, then reads typed commands
// from standard input, one a line, until it ends (see the README).
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every command ends with EngineLoop.EndFrame, so any destroys and scene loads it causes take
/// effect before the next line is read. Only wait moves game time forward.
/// </summary>
public static class Host
{
    // The fixed step of a frame, in seconds.
    public const float step = 0.05f;

    /// <summary>
    /// ReadLine returns null only at the end of input. A blank line still reaches Run, which
    /// ignores it.
    /// </summary>
    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null) Run(line);
    }

    /// <summary>
    /// Order matters here. Reset clears any earlier run, and scenes and build must be set before
    /// LoadScene. LoadScene only records the pending name; EndFrame then builds Menu through
    /// Scenes.Build and runs its Awake and Start.
    /// </summary>
    public static void Start()
    {
        EngineLoop.Reset();
        EngineLoop.scenes = Scenes.names;
        EngineLoop.build = Scenes.Build;
        UnityEngine.SceneManagement.SceneManager.LoadScene("Menu");
        EngineLoop.EndFrame();
    }

    public static void Run(string line)
    {
        // Words are split on single spaces with empty entries dropped, so repeated spaces read as
        // one. Tabs are not separators.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        Console.WriteLine("> " + line.Trim());
        // For every command the second word names an object, except wait, where it is the seconds;
        // so a failed lookup is never reported for wait.
        GameObject target = w.Length > 1 ? Find(w[1]) : null;
        // A one-word show gets a null target and lists the whole scene.
        if (w.Length > 1 && target == null && w[0] != "wait") Console.WriteLine("no object " + w[1]);
        else if (w[0] == "click" && w.Length >= 3) Click(target, w);
        else if (w[0] == "tap") Tap(target, w);
        else if (w[0] == "event" && w.Length == 3) Call(target, w[2]);
        else if (w[0] == "touch" && w.Length == 3) Touch(target, w[2]);
        else if (w[0] == "wait" && w.Length == 2) Wait(float.Parse(w[1], CultureInfo.InvariantCulture));
        else if (w[0] == "show") Show(target);
        else Console.WriteLine("unknown command: " + line.Trim());
        // This runs even after an error message, so whatever the command destroyed or loaded is
        // flushed without time passing.
        EngineLoop.EndFrame();
    }

    // NAME, or NAME#2 for the second active object of that name; a lone NAME may be inactive.
    static GameObject Find(string name)
    {
        // hash > 0 keeps a leading '#' as part of the name. "Egg#2" gives n = 2 and name "Egg";
        // anything but a number after '#' makes int.Parse throw.
        int n = 1, hash = name.LastIndexOf('#');
        if (hash > 0)
        {
            n = int.Parse(name.Substring(hash + 1));
            name = name.Substring(0, hash);
        }
        List<GameObject> all = EngineLoop.Objects().FindAll(g => g.name == name);
        List<GameObject> active = all.FindAll(g => g.activeInHierarchy);
        // With three active lv objects, "lv#2" returns the second in Objects order. With none
        // active, a plain name falls back to the first object of that name even if it is inactive,
        // while a numbered name gives null.
        if (n <= active.Count) return active[n - 1];
        return n == 1 && all.Count > 0 ? all[0] : null;
    }

    static void Click(GameObject target, string[] w)
    {
        // An inactive object counts as not shown and a disabled Button blocks the click, but an
        // object without a Button can still be clicked. A fourth word becomes one int argument:
        // "click X OnClick 3" calls OnClick(3).
        Button button = target.GetComponent<Button>();
        if (!target.activeInHierarchy) Console.WriteLine(w[1] + " is not shown");
        else if (button != null && !button.enabled) Console.WriteLine(w[1] + " is disabled");
        else if (w.Length > 3) Call(target, w[2], int.Parse(w[3]));
        else Call(target, w[2]);
    }

    static void Tap(GameObject target, string[] w)
    {
        // Two numbers set the mouse position before the tap so the script can read it; otherwise
        // the last position stays.
        if (w.Length == 4) Input.mousePosition = new Vector3(float.Parse(w[2], CultureInfo.InvariantCulture), float.Parse(w[3], CultureInfo.InvariantCulture), 0);
        Collider2D collider = target.GetComponent<Collider2D>();
        // Only an active object with an enabled Collider2D receives OnMouseDown.
        if (target.activeInHierarchy && collider != null && collider.enabled) Call(target, "OnMouseDown");
        else Console.WriteLine(w[1] + " takes no tap");
    }

    static void Touch(GameObject target, string otherName)
    {
        // Only the target's scripts get OnTriggerEnter2D; the other object just supplies its
        // Collider2D as the argument.
        GameObject other = Find(otherName);
        if (other == null) Console.WriteLine("no object " + otherName);
        else Call(target, "OnTriggerEnter2D", other.GetComponent<Collider2D>());
    }

    static void Call(GameObject target, string method, params object[] args)
    {
        // Every MonoBehaviour on the object gets the call, not just the first. The message appears
        // only when none of them has a method with that name and argument count.
        bool found = false;
        foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>())
            found |= EngineLoop.Invoke(script, method, args);
        if (!found) Console.WriteLine(target.name + " has no " + method);
    }

    static void Wait(float seconds)
    {
        // Seconds are rounded to whole frames: wait 1 runs 20 frames of 0.05 s, wait 0.07 runs 1,
        // wait 0.02 runs none.
        for (int i = (int)Math.Round(seconds / step); i > 0; i--) EngineLoop.Frame(step);
    }

    static void Show(GameObject target)
    {
        // With a target, only that object is printed, whether or not it is active.
        if (target != null)
        {
            Text text = target.GetComponent<Text>();
            Console.WriteLine(target.name + ": " + (target.activeInHierarchy ? "on" : "off") + (text != null ? " " + text.text : ""));
            return;
        }
        // Without a target, every active Text is listed, then the playing sounds on one line, then
        // the store rows, the coin and the saved level.
        List<string> sounds = new List<string>();
        foreach (GameObject g in EngineLoop.Objects())
        {
            Text text = g.GetComponent<Text>();
            AudioSource sound = g.GetComponent<AudioSource>();
            if (text != null && g.activeInHierarchy) Console.WriteLine(g.name + ": " + text.text);
            if (sound != null && sound.isPlaying) sounds.Add(g.name);
        }
        Console.WriteLine("sounds: " + string.Join(" ", sounds));
        // Guarded against null, because Menu and Select_Map build no Kho or Game_Master.
        if (Kho.Intance != null)
            foreach (Obj o in Kho.Intance.list_kho)
                Console.WriteLine("kho: id " + o.id + " count " + o.count + " price " + o.price + " otrong " + o.otrong);
        if (Game_Master.Intance != null) Console.WriteLine("coin: " + Game_Master.Intance.coin);
        Console.WriteLine("idlv: " + PlayerPrefs.GetInt("idlv"));
    }
}
