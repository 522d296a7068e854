/*
 * Builds each scene of the game in code when the Engine loads it. Register adds six builders, and
 * their order sets the build index that Application.LoadLevel(int) and loadedLevel use: MainMenu
 * is 0 and GamePlay is 5. A builder adds the game's controller behaviour, then Fill gives each of
 * its null public engine-object fields a new object named after the field, active only if the
 * builder's name test passes. The gameplay builders then put the park script's per-level objects
 * under the controller's LvlN objects, which Fill must have set first, and add the shared street
 * objects.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Builds the game's six scenes in code, in build order, from the game's own classes, as the
/// Unity editor's scene files would: unset public object fields get objects named after the field,
/// and objects start as a player sees them when the scene opens.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Only the first call registers, so the indices stay fixed if Start runs again.
        if (Engine.scenes.Count > 0) return;
        Engine.Register("MainMenu", MainMenuScene);
        Engine.Register("ModeSelection", () => Add<Mode_Selection>("ModeSelection"));
        // The lock overlays are named "12" to "20" here and "2" to "10" in LevelSelection2.
        Engine.Register("LevelSelection1", () => LevelGrid(Add<LevelSelection1>("LevelSelection1"), 12));
        Engine.Register("LevelSelection2", () => LevelGrid(Add<LevelSelection>("LevelSelection"), 2));
        Engine.Register("GamePlay1", GamePlay1Scene);
        Engine.Register("GamePlay", GamePlayScene);
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        return new GameObject(name, parent, active) { tag = tag };
    }

    static T Add<T>(string name, GameObject parent = null) where T : Component
    {
        return Obj(name, parent).AddComponent<T>();
    }

    /// <summary>Fills b's unset public object fields; those whose name passes active start active.</summary>
    static void Fill(Component b, Func<string, bool> active)
    {
        foreach (FieldInfo f in b.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // Fields already set (Ambulance, cameras, _GamePlay1) are kept, and arrays and plain
            // values are skipped because they are not engine objects.
            if (f.GetValue(b) != null || !typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType)) continue;
            // Any other engine-object field, neither a GameObject nor a component, gets an
            // AudioClip.
            if (f.FieldType == typeof(GameObject)) f.SetValue(b, Obj(f.Name, null, active(f.Name)));
            else if (typeof(Component).IsAssignableFrom(f.FieldType)) f.SetValue(b, Obj(f.Name, null, active(f.Name)).AddComponent(f.FieldType));
            else f.SetValue(b, new AudioClip { name = f.Name });
        }
    }

    /// <summary>Puts b's per-level objects (Lvl3P, Arrow1Lvl3, Arrow2lvl3, ...) under the level object LvlN.</summary>
    static void UnderLevels(Component b, Component levels)
    {
        foreach (FieldInfo f in b.GetType().GetFields().Where(f => f.FieldType == typeof(GameObject)))
        {
            // The level number must end the name, with an optional P after it: Lvl3P, Arrow1Lvl3
            // and Arrow2lvl3 all give 3 and go under Lvl3, which levels must declare. Once
            // parented, they stay hidden while Lvl3 is inactive.
            Match m = Regex.Match(f.Name, "[Ll]vl(\\d+)P?$");
            if (m.Success) ((GameObject)f.GetValue(b)).parent = (GameObject)levels.GetType().GetField("Lvl" + m.Groups[1].Value).GetValue(levels);
        }
    }

    static void MainMenuScene()
    {
        // Only the menu panel and the music start active.
        Fill(Add<MainMenu>("MenuModel"), n => n == "MainMenuPanel" || n == "music");
    }

    /// <summary>The level grid with its lock overlays, named first .. first + 8, on the levels panel.</summary>
    static void LevelGrid(Component grid, int first)
    {
        Fill(grid, n => n == "levelsPanel" || n == "music");
        GameObject panel = (GameObject)grid.GetType().GetField("levelsPanel").GetValue(grid);
        for (int i = first; i < first + 9; i++) Obj(i.ToString(), panel);
    }

    static GameObject Vehicle()
    {
        // Commands' enter and hit look for the tag Player.
        GameObject car = Obj("Ambulance", null, true, "Player");
        car.AddComponent<Rigidbody>();
        car.AddComponent<Collider>();
        car.AddComponent<AudioSource>();
        return car;
    }

    static GameObject Target(string name, string tag, bool trigger)
    {
        GameObject target = Obj(name, null, true, tag);
        target.AddComponent<Collider>().isTrigger = trigger;
        return target;
    }

    /// <summary>What both gameplay scenes share: park and finish triggers, traffic, waypoints, pedestrian.</summary>
    static void Street(GameObject car)
    {
        Target("ParkPoint1", "ParkPoint1", true);
        Target("ParkPoint2", "ParkPoint2", true);
        Target("Complete", "Complete", true);
        Target("Complete1", "Complete1", true);
        Target("EnemyCar", "Enemy", false);
        // The RoadBlock's collider is the one entry given to the vehicle's IgnoreCollisions.
        car.AddComponent<IgnoreCollisions>().ignoreCollisionWith = new[] { Target("RoadBlock", "Enemy", false).GetComponent<Collider>() };
        foreach (string wheel in new[] { "WheelFL", "WheelFR", "WheelRL", "WheelRR" }) Add<Wheels>(wheel, car);

        for (int i = 1; i <= 3; i++)
        {
            Waypoint w = Add<Waypoint>("Waypoint" + i);
            // Waypoints 1 to 3 sit at x 510, 520 and 530; only the third gets the Patient icon.
            w.transform.position = new Vector3(500 + 10 * i, 299, -460);
            w.color = new Color(1, 0, 0);
            w.iconName = i == 3 ? "Patient" : "";
        }

        GameObject pedestrian = Obj("Pedestrian");
        pedestrian.AddComponent<Collider>();
        pedestrian.AddComponent<Animator>();
        pedestrian.AddComponent<CharacterActions>();
        foreach (ChangeAnimation_Trigger.AnimationToChange kind in Enum.GetValues(typeof(ChangeAnimation_Trigger.AnimationToChange)))
        {
            GameObject zone = Obj(kind + "Zone");
            zone.AddComponent<Collider>();
            zone.AddComponent<ChangeAnimation_Trigger>().animationToChange = kind;
        }
    }

    static void GamePlay1Scene()
    {
        GamePlay1 gamePlay = Add<GamePlay1>("GamePlay1");
        GameObject car = Vehicle();
        gamePlay.Ambulance = car;
        // Fill skips arrays, so the cameras are set here; only Camera1 starts active.
        gamePlay.cameras = new[] { Obj("Camera1"), Obj("Camera2", null, false), Obj("Camera3", null, false) };
        gamePlay.AudioSourceTikTik = Obj("AudioSourceTikTik");
        gamePlay.AudioSourceTikTik.AddComponent<AudioSource>();
        Fill(gamePlay, n => n.StartsWith("TrafficCar") || n == "LevelNo" || n == "Environment" || n == "TimeDisplay" || n == "AnimWerfer");

        ParkPointLvl2 park = car.AddComponent<ParkPointLvl2>();
        // This is set before Fill so that Fill keeps it. The per-level objects Fill then makes
        // start active, but they stay hidden under the Lvl objects, which the earlier Fill left
        // inactive.
        park._GamePlay1 = gamePlay;
        Fill(park, n => true);
        UnderLevels(park, gamePlay);
        Street(car);
    }

    static void GamePlayScene()
    {
        GamePlay gamePlay = Add<GamePlay>("GamePlay");
        // Only the passengers start active. The panels, RccCam, RccButtons and Lvl1 to Lvl10 stay
        // off until GamePlay.Start turns on the camera, the buttons and the chosen level.
        Fill(gamePlay, n => n.StartsWith("Passanger"));
        GameObject car = Vehicle();

        ParkPointLvl1 park = car.AddComponent<ParkPointLvl1>();
        park._GamePlay = gamePlay;
        // All but the Arrow2 objects start active.
        Fill(park, n => !n.StartsWith("Arrow2"));
        UnderLevels(park, gamePlay);
        Street(car);
    }
}
