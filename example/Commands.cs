/*
 * Turns one typed line into what a player of the game would do. Start registers the scene
 * builders, queues MainMenu, builds it and runs its first frame. Run takes the first word as the
 * command and the rest as one argument. It then sends trigger or collision messages, enters a
 * pedestrian zone, runs timed frames, draws waypoint gizmos, prints state, or calls a button
 * method found by reflection. All shared state lives in Engine: the object list, the pending load
 * and the quit flag.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's hands: typed commands turned into button presses, triggers, collisions and
/// frames of the engine stand-in. Each command but `wait`, `gizmos` and `show` is followed by one
/// frame, after a scene load it asked for has taken effect.
/// </summary>
public static class Commands
{
    public const string Help = "commands: NAME (press the button calling NAME), wait S, enter TAG, hit TAG, walk Idle|Move|Jump, gizmos, show, quit";

    public static void Start()
    {
        Scenes.Register();
        // LoadLevel only records the pending index; ApplyLoad builds MainMenu, and the Frame after
        // it calls Start on its behaviours.
        Application.LoadLevel("MainMenu");
        Engine.ApplyLoad();
        Engine.Frame();
    }

    public static void Run(string line)
    {
        // The line splits into at most two trimmed parts: "hit  Enemy car" gives "hit" and "Enemy
        // car", and a blank line gives no words and is ignored.
        string[] words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        if (words.Length == 0) return;
        string arg = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "wait":
                // Seconds become whole frames of FrameSeconds (0.02) whatever the time scale:
                // "wait 1" runs 50 frames and "wait 0.5" runs 25. A missing or non-numeric
                // argument makes double.Parse throw.
                double frames = Math.Round(double.Parse(arg, CultureInfo.InvariantCulture) / Engine.FrameSeconds);
                for (int i = 0; i < frames && !Engine.quit; i++) Engine.Frame();
                return;
            case "enter":
            case "hit":
                // Both lookups take the first active object in creation order, so of several
                // tagged objects only the earliest is used.
                GameObject player = GameObject.FindWithTag("Player");
                GameObject target = Engine.objects.FirstOrDefault(o => o.tag == arg && o.activeInHierarchy);
                if (player == null || target == null) { Console.WriteLine("nothing tagged " + (player == null ? "Player" : arg) + " here"); return; }
                // When the two colliders are an ignored pair, Engine sends neither message.
                if (words[0] == "enter") Engine.Trigger(player, target); else Engine.Collide(player, target);
                break;
            case "walk":
                // Scenes names one zone per animation kind, so "walk Move" looks for MoveZone.
                GameObject pedestrian = GameObject.Find("Pedestrian"), zone = GameObject.Find(arg + "Zone");
                if (pedestrian == null || zone == null) { Console.WriteLine("no pedestrian or " + arg + "Zone here"); return; }
                Engine.Trigger(pedestrian, zone);
                break;
            case "gizmos":
                foreach (Waypoint w in Engine.ActiveBehaviours().OfType<Waypoint>()) Engine.Send(w, "OnDrawGizmos");
                return;
            case "show":
                Show();
                return;
            default:
                if (!Press(words[0])) { Console.WriteLine("no button " + words[0] + " here; " + Help); return; }
                break;
        }
        // Applying a load first means that a button which called LoadLevel gets the new scene
        // built before this frame starts it.
        Engine.ApplyLoad();
        Engine.Frame();
    }

    /// <summary>Calls the public method name on the first active behaviour of the scene that has it.</summary>
    static bool Press(string name)
    {
        foreach (Behaviour b in Engine.ActiveBehaviours())
        {
            // DeclaredOnly keeps inherited members such as print or StartCoroutine from matching.
            // The name is case-sensitive, the method must take no parameters, and the first active
            // behaviour in object order that declares it wins.
            MethodInfo m = b.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
            if (m == null) continue;
            m.Invoke(b, null);
            return true;
        }
        return false;
    }

    static void Show()
    {
        Console.WriteLine("scene: {0} (build index {1}), time scale {2}", Engine.loadedScene, Application.loadedLevel, Time.timeScale);
        GameObject[] active = Engine.objects.Where(o => o.activeInHierarchy).ToArray();
        Console.WriteLine("active: " + string.Join(", ", active.Select(o => o.name)));
        foreach (GameObject o in active)
        {
            string details = "";
            // Only non-zero positions and rotations are printed, such as the waypoints at (510,
            // 299, -460).
            if (o.transform.position.x != 0 || o.transform.position.y != 0 || o.transform.position.z != 0) details += " position " + o.transform.position;
            Vector3 r = o.transform.rotation.eulerAngles;
            if (r.x != 0 || r.y != 0 || r.z != 0) details += " rotation " + r;
            Text text = o.GetComponent<Text>();
            Animator animator = o.GetComponent<Animator>();
            Rigidbody body = o.GetComponent<Rigidbody>();
            AudioSource audio = o.GetComponent<AudioSource>();
            if (text) details += " text \"" + text.text + "\"";
            // The state comes first, then each bool as name=value; an empty state is dropped.
            if (animator) details += " animator " + string.Join(" ", animator.bools.Select(kv => kv.Key + "=" + kv.Value).Prepend(animator.state).Where(s => s != ""));
            if (body) details += " kinematic " + body.isKinematic;
            if (audio) details += " audio " + (audio.isPlaying ? "playing" : "stopped");
            if (details != "") Console.WriteLine("  " + o.name + ":" + details);
        }
        Console.WriteLine("prefs: " + string.Join(", ", PlayerPrefs.values.Select(kv => kv.Key + " = " + kv.Value)));
        Console.WriteLine("steering: accelerometer {0}, steering wheel {1}", RCC_Settings.Instance.useAccelerometerForSteering, RCC_Settings.Instance.useSteeringWheelForSteering);
        Console.WriteLine("banners: " + string.Join(", ", ADManager.Instance.shown));
    }
}
