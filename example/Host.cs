// What the host does between the scripts and the player: builds the scenes (Scenes), runs the
// frames and passes on typed input: wait, call, type, lux, key, offline, online, show, quit.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    public static void Begin()
    {
        Engine.Builder = Scenes.Build;
        Application.identifier = "com.norrelia.catthieflightrunner";
        Engine.Load("Menu");
        Engine.Frame();
    }

    public static void Execute(string line)
    {
        // Split into at most three parts, so the rest keeps its inner spaces: "type Name hello
        // world" gives rest "hello world".
        string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        string arg = words.Length > 1 ? words[1] : null;
        string rest = words.Length > 2 ? words[2] : "";
        // GameObject.Find only returns active objects, so an inactive object counts as missing
        // here.
        GameObject target = arg == null ? null : GameObject.Find(arg);
        // Only call, type and show need an object; wait and lux read the argument as a number
        // instead.
        if (target == null && arg != null && (words[0] == "call" || words[0] == "type" || words[0] == "show"))
        {
            Console.WriteLine("No active object " + arg);
            return;
        }
        switch (words[0])
        {
            case "wait":
                // InvariantCulture makes "0.5" parse the same on any machine locale.
                Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture));
                break;
            case "call":
                // If the call loaded another scene, one more frame runs after the first, so the
                // new scene also gets a frame.
                string scene = Engine.scene;
                Call(target, arg, rest);
                Engine.Frame();
                if (Engine.scene != scene)
                {
                    Engine.Frame();
                }
                break;
            case "type":
                target.GetComponent<Text>().text = rest;
                break;
            case "lux":
                AndroidJavaObject.lux = float.Parse(arg, CultureInfo.InvariantCulture);
                break;
            case "key":
                // Any key command presses Escape; the argument is ignored.
                Engine.Press(KeyCode.Escape);
                break;
            case "offline":
                Application.internetReachability = NetworkReachability.NotReachable;
                break;
            case "online":
                Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
                break;
            case "show":
                // Without a name, every root object is printed, with its children under it.
                foreach (GameObject g in target == null ? Engine.objects.FindAll(o => o.transform.parent == null) : new() { target })
                {
                    Show(g, "");
                }
                break;
            case "quit":
                Application.Quit();
                break;
            default:
                Console.WriteLine("Unknown command: " + line);
                break;
        }
    }

    /// <summary>What a UI event wired to the method does: the first script on the object that has it.</summary>
    static void Call(GameObject target, string name, string words)
    {
        // The first word is the method name and everything after it is one argument string, which
        // is empty when nothing follows.
        string[] parts = words.Split(' ', 2);
        foreach (MonoBehaviour m in target.GetComponents<MonoBehaviour>())
        {
            // Only public instance methods count, and the first component in GetComponents order
            // wins.
            if (m.GetType().GetMethod(parts[0], BindingFlags.Instance | BindingFlags.Public) != null)
            {
                Engine.Send(m, parts[0], parts.Length > 1 ? parts[1] : "");
                return;
            }
        }
        Console.WriteLine("No method " + parts[0] + " on " + name);
    }

    static void Show(GameObject g, string indent)
    {
        // An inactive object is skipped along with all of its children, even active ones.
        if (!g.activeSelf)
        {
            return;
        }
        string line = indent + g.name + " pos" + g.transform.position + " scale" + g.transform.localScale;
        foreach (Component c in g.GetComponents<Component>())
        {
            string state = c is Text t ? " \"" + t.text + "\""
                : c is Image i ? " " + i.sprite + " " + i.color
                : c is SpriteRenderer r ? " " + r.sprite
                : c is Animator a ? " " + a.state
                : c is AudioSource s ? (s.isPlaying ? " playing" : "") + (s.mute ? " muted" : "")
                : "";
            // Transform is left out because position and scale are already on the line.
            if (!(c is Transform))
            {
                line += " [" + c.GetType().Name + state + (c is Behaviour b && !b.enabled ? " off" : "") + "]";
            }
        }
        Console.WriteLine(line);
        for (int n = 0; n < g.transform.childCount; n++)
        {
            Show(g.transform.GetChild(n).gameObject, indent + "  ");
        }
    }
}
