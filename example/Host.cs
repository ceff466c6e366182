// The host's part of Unity that the player's device does: loads the scenes that Scenes builds,
// runs frames, takes the player's typed commands, and prints what changed for the player.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Drives the game from typed commands: each accepted command runs frames or sends a UI or physics
/// event, then settles the engine and prints only what changed since the last print.
/// </summary>
public static class Host
{
    /// <summary>
    /// Waits are cut into frames of this length, so "wait 2.5" runs Math.Round(2.5 / 0.02) = 125
    /// frames.
    /// </summary>
    const float frameSeconds = 0.02f;
    /// <summary>
    /// Last printed snapshot, keyed as State builds it; Settle compares against it and then
    /// replaces it.
    /// </summary>
    static Dictionary<string, string> seen = new Dictionary<string, string>();

    public static void Start()
    {
        // The engine calls these builders when it loads a scene; wrapping them in Built makes the
        // fresh scene the baseline, so its objects are not all printed as changes and the old
        // scene's objects are not printed as gone.
        Engine.scenes["Main"] = () => Built(Scenes.MainScene);
        Engine.scenes["gameplay"] = () => Built(Scenes.GameplayScene);
        // LoadScene only records the next scene; nothing is built until Settle's frames end.
        SceneManager.LoadScene("Main");
        Settle();
    }

    public static GameObject Find(string name)
    {
        // The first object of that name in the loaded scene, in creation order, or null when none
        // matches.
        return Engine.objects.Find(o => o.name == name);
    }

    public static void Run(string line)
    {
        // The first word is the command and the rest is the name, which may contain spaces: "click
        // level1" gives "click" and "level1". A line without a space leaves the name empty.
        string[] words = line.Trim().Split(' ', 2);
        string name = words.Length > 1 ? words[1].Trim() : "";
        GameObject target = Find(name);
        // Only the gameplay scene has an object tagged "car", so enter, exit and hit are refused
        // in the menus.
        GameObject bus = Engine.objects.Find(o => o.tag == "car");
        float seconds;
        if (words[0] == "wait" && float.TryParse(name, out seconds))
        {
            for (int i = 0; i < Math.Round(seconds / frameSeconds); i++)
            {
                Engine.Frame(frameSeconds);
            }
        }
        else if (words[0] == "click" && target?.GetComponent<Button>() != null)
        {
            Click(target.GetComponent<Button>());
        }
        else if ((words[0] == "enter" || words[0] == "exit") && bus != null && target?.GetComponent<Collider>() != null)
        {
            // The bus's scripts receive the trigger message with the zone's Collider as argument,
            // as if the bus had driven into or out of it.
            bus.SendMessage(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", target.GetComponent<Collider>());
        }
        else if (words[0] == "hit" && bus != null && target != null)
        {
            Hit(bus, target);
        }
        else
        {
            // A refused command returns before Settle, so no frame runs and no changes are
            // printed.
            Console.WriteLine("can't " + line.Trim() + " here; commands: click NAME, wait SECONDS, enter NAME, exit NAME, hit NAME");
            return;
        }
        // Settling after each command lets a load asked for by a click take place at once.
        Settle();
    }

    static void Click(Button button)
    {
        // A locked button only prints a notice; its handler is not called.
        if (button.interactable)
        {
            button.onClick();
        }
        else
        {
            Console.WriteLine(button.gameObject.name + " is locked");
        }
    }

    static void Hit(GameObject bus, GameObject target)
    {
        // One whole contact: enter on both sides, then stay and exit on the bus only.
        bus.SendMessage("OnCollisionEnter", new Collision { gameObject = target });
        target.SendMessage("OnCollisionEnter", new Collision { gameObject = bus });
        bus.SendMessage("OnCollisionStay", new Collision { gameObject = target });
        bus.SendMessage("OnCollisionExit", new Collision { gameObject = target });
    }

    /// <summary>
    /// Runs frames until no scene is loading, so a new scene's scripts start, then prints what
    /// changed.
    /// </summary>
    static void Settle()
    {
        // Zero-length frames add no game time but still run Awake, Start, Update and any routine
        // already due. They repeat while a frame ended with a load, because a new scene's scripts
        // start only in the following frame.
        while (Engine.Frame(0))
        {
        }
        Dictionary<string, string> now = State();
        foreach (KeyValuePair<string, string> pair in now.Where(pair => !seen.ContainsKey(pair.Key) || seen[pair.Key] != pair.Value))
        {
            Console.WriteLine(pair.Key + " " + pair.Value);
        }
        // Names with a space are sub-keys of an object, such as "x text", so only whole objects
        // are reported gone.
        foreach (string name in seen.Keys.Where(key => !now.ContainsKey(key) && !key.Contains(' ')))
        {
            Console.WriteLine(name + " gone");
        }
        seen = now;
    }

    static void Built(Action build)
    {
        build();
        seen = State();
    }

    static Dictionary<string, string> State()
    {
        Dictionary<string, string> state = new Dictionary<string, string>();
        foreach (GameObject o in Engine.objects)
        {
            // Objects sharing a name overwrite each other here, so the last one created wins.
            state[o.name] = o.activeSelf ? "shown" : "hidden";
            Text text = o.GetComponent<Text>();
            if (text != null)
            {
                // A disabled Text reads "off", which tells it apart from an empty string.
                state[o.name + " text"] = text.enabled ? "\"" + text.text + "\"" : "off";
            }
            Button button = o.GetComponent<Button>();
            if (button != null)
            {
                state[o.name + " button"] = button.interactable ? "pressable" : "locked";
            }
            Renderer renderer = o.GetComponent<Renderer>();
            if (renderer != null)
            {
                state[o.name + " colours"] = string.Join(", ", renderer.materials.Select(m => m.color));
            }
        }
        // Time scale and volume are global, so pausing and resuming show up even when no object
        // changes.
        state["time scale"] = Time.timeScale.ToString();
        state["volume"] = AudioListener.volume.ToString();
        return state;
    }
}
