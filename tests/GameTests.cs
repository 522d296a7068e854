/*
 * Drives the game's scenes with typed commands, the way a player would: button names press
 * buttons, "wait" advances time, and "enter", "hit" and "walk" move objects into triggers and
 * colliders. Begin clears saved prefs, the static park-point flags and the quit flag, then calls
 * Commands.Start before any command runs, so every test starts from a fresh main menu. Assertions
 * then read Engine's object list and loaded scene, PlayerPrefs, RCC_Settings and the ad manager's
 * shown banners.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in keeps one loaded scene in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scenes through its typed commands, as a player would.</summary>
static class Play
{
    public static void Begin(params string[] commands)
    {
        // Unlocked levels and the chosen control persist in PlayerPrefs, so a key such as lv11
        // left by one test would otherwise change the grid another test sees.
        PlayerPrefs.DeleteAll();
        // These flags are statics and outlive scene loads, so a park point reached in an earlier
        // test would otherwise count toward the next one.
        ParkPointLvl1.ScenePoint1 = ParkPointLvl1.ScenePoint2 = false;
        ParkPointLvl2.ScenePoint1 = ParkPointLvl2.ScenePoint2 = false;
        // Without this reset, the Exit test's check of Engine.quit could pass on an earlier run's
        // value.
        Engine.quit = false;
        Commands.Start();
        Run(commands);
    }

    public static void Run(params string[] commands)
    {
        // Commands run in order, and each one sees the state the previous one left, so a wait
        // placed after a button lets the newly loaded scene run its first frame.
        foreach (string c in commands) Commands.Run(c);
    }

    /// <summary>What the commands print.</summary>
    public static string Output(params string[] commands)
    {
        // Console is restored in finally, so a throwing command does not leave later output
        // captured in this writer.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try { Run(commands); } finally { Console.SetOut(console); }
        return output.ToString();
    }

    /// <summary>
    /// First throws when no object has the name, so a missing object fails the test with an
    /// exception instead of reading as inactive; with duplicate names, the first in the list wins.
    /// </summary>
    public static GameObject Obj(string name) { return Engine.objects.First(o => o.name == name); }
    /// <summary>
    /// activeInHierarchy is false when the object or any of its parents is inactive.
    /// </summary>
    public static bool Active(string name) { return Obj(name).activeInHierarchy; }
    public static string Text(string name) { return Obj(name).GetComponent<Text>().text; }
}

public class MenuTests
{
    [Fact]
    public void MainMenuPanelsAndBanners()
    {
        // Exit shows its panel over a hidden main menu along with the top-left banner; after No
        // and a trip through Settings, the menu shows the top-right banner and the top-left one is
        // gone.
        Play.Begin("Exit");
        Assert.True(Play.Active("ExitPanel"));
        Assert.False(Play.Active("MainMenuPanel"));
        Assert.Contains("BannerTopLeftLarge", ADManager.Instance.shown);
        Play.Run("No", "Settings");
        Assert.True(Play.Active("SettingsPanel"));
        Play.Run("SettingsBack");
        Assert.True(Play.Active("MainMenuPanel"));
        Assert.Contains("BannerTopRightLarge", ADManager.Instance.shown);
        Assert.DoesNotContain("BannerTopLeftLarge", ADManager.Instance.shown);
        Play.Run("Exit", "Yes");
        Assert.True(Engine.quit);
        Play.Begin("Play");
        Assert.Equal("ModeSelection", Engine.loadedScene);
    }

    [Fact]
    public void MusicOffIsFollowedByTheLevelGrid()
    {
        // The first press hides "music" and shows "on"; the setting carries into the mode-two
        // grid, and two presses after a fresh start bring it back on.
        Play.Begin("soundmusic");
        Assert.False(Play.Active("music"));
        Assert.True(Play.Active("on"));
        Play.Run("Play", "Mode2");
        Assert.False(Play.Active("music"));
        Play.Run("soundmusic");
        Play.Begin("soundmusic", "soundmusic", "Play", "Mode1");
        Assert.True(Play.Active("music"));
    }

    [Fact]
    public void ControlChoiceReachesTheSteeringFlags()
    {
        // Choosing Steer in settings saves "Steering"; the steering flags are read only after the
        // level loads, hence the short wait.
        Play.Begin("Settings", "Steer");
        Assert.Equal("Steering", PlayerPrefs.GetString("Control"));
        Play.Run("Play", "Mode2", "Level01", "Steer", "wait 0.1");
        Assert.False(RCC_Settings.Instance.useAccelerometerForSteering);
        Assert.True(RCC_Settings.Instance.useSteeringWheelForSteering);
        Play.Begin("Play", "Mode1", "Level11", "Tilt", "wait 0.1");
        Assert.True(RCC_Settings.Instance.useAccelerometerForSteering);
        Assert.False(RCC_Settings.Instance.useSteeringWheelForSteering);
    }

    [Fact]
    public void LinksOpenTheirAddresses()
    {
        Play.Begin();
        string output = Play.Output("RateUs", "PrivacyPolicy");
        Assert.Contains("open url: https://play.google.com/store/apps/details?id=com.example.ambulancerescue", output);
        Assert.Contains("open url: https://privacy.example/2019/01/privacy-policy.html", output);
        Play.Run("Play", "Mode1", "Level11", "Button", "wait 0.1");
        // In the gameplay scene, RateUs prints the prefix followed directly by a newline, so the
        // address it opens there is empty.
        Assert.Contains("open url: " + Environment.NewLine, Play.Output("RateUs"));
    }

    [Fact]
    public void ModeSelectionRoutes()
    {
        // One Back from either grid returns to ModeSelection and a second Back returns to
        // MainMenu.
        Play.Begin("Play", "Mode1");
        Assert.Equal("LevelSelection1", Engine.loadedScene);
        Play.Run("Back", "Mode2");
        Assert.Equal("LevelSelection2", Engine.loadedScene);
        Play.Run("Back", "Back");
        Assert.Equal("MainMenu", Engine.loadedScene);
    }

    [Fact]
    public void ModeOneGridUnlocksAndStartsTheLevel()
    {
        // Lock "12" covers level 2 until lv11 is set; the grid picks up the new key only after a
        // frame, and then lock "13" still shows. Level15 maps to level number 5, which GamePlay1
        // saves as Number and shows as Lvl5.
        Play.Begin("Play", "Mode1");
        Assert.True(Play.Active("12"));
        PlayerPrefs.SetInt("lv11", 1);
        Play.Run("wait 0.1");
        Assert.False(Play.Active("12"));
        Assert.True(Play.Active("13"));
        Play.Run("Level15");
        Assert.True(Play.Active("ControlPanel"));
        Assert.False(Play.Active("levelsPanel"));
        Play.Run("Button", "wait 0.1");
        Assert.Equal("GamePlay1", Engine.loadedScene);
        Assert.Equal(5, PlayerPrefs.GetInt("Number"));
        Assert.True(Play.Active("Lvl5"));
    }

    [Fact]
    public void ModeTwoGridUnlocksAndStartsTheLevel()
    {
        Play.Begin("Play", "Mode2");
        // Mode two reads keys lv1 onward, so lv3 removes lock "4" and leaves lock "3" in place.
        PlayerPrefs.SetInt("lv3", 1);
        Play.Run("wait 0.1");
        Assert.False(Play.Active("4"));
        Assert.True(Play.Active("3"));
        Play.Run("Level03", "Tilt", "wait 0.1");
        Assert.Equal("GamePlay", Engine.loadedScene);
        Assert.True(Play.Active("Lvl3"));
    }
}

public class ModeOneTests
{
    /// <summary>
    /// Picks a mode-one level with button controls and waits one short step, so the gameplay scene
    /// has run its start before any assertion.
    /// </summary>
    static void Level(string button) { Play.Begin("Play", "Mode1", button, "Button", "wait 0.1"); }

    [Fact]
    public void LevelIntroParkWerferCompleteAndNext()
    {
        // The intro panel hides the driving controls for 8 seconds. Reaching both park points
        // makes the ambulance kinematic and shows the Werfer button, whose command name is spelled
        // "Werfer_Buton". The complete panel appears between 6.9 and 7.1 seconds later, saving
        // lv11 and slowing time to 0.01. Next then moves LevelNo to 2, and Replay keeps it at 2.
        Level("Level11");
        Assert.True(Play.Active("InstructionPanel_1"));
        Assert.False(Play.Active("RccButtons"));
        Play.Run("wait 8");
        Assert.False(Play.Active("InstructionPanel_1"));
        Assert.True(Play.Active("RccButtons"));
        Assert.True(Play.Obj("Ambulance").GetComponent<AudioSource>().isPlaying);
        Play.Run("enter ParkPoint1", "enter ParkPoint2", "wait 0.1");
        Assert.True(Play.Active("Werfer_Button"));
        Assert.True(Play.Obj("Ambulance").GetComponent<Rigidbody>().isKinematic);
        Play.Run("Werfer_Buton", "wait 6.9");
        Assert.False(Play.Active("CompletePanel"));
        Play.Run("wait 0.2");
        Assert.True(Play.Active("CompletePanel"));
        Assert.Equal(1, PlayerPrefs.GetInt("lv11"));
        Assert.Equal(0.01f, Time.timeScale);
        Play.Run("Next", "wait 0.1");
        Assert.Equal(2, LevelSelection1.LevelNo);
        Assert.True(Play.Active("Lvl2"));
        Assert.False(Play.Active("TrafficCar3"));
        Play.Run("Replay", "wait 0.1");
        Assert.Equal(2, LevelSelection1.LevelNo);
        Play.Run("Home");
        Assert.Equal("MainMenu", Engine.loadedScene);
    }

    [Fact]
    public void EnemyFailsTheLevelOnce()
    {
        // Entering the Enemy trigger fails the level, and a collision a second later prints no
        // further fail ad, so failure is handled once; in a fresh level, a collision alone also
        // fails it.
        Level("Level11");
        Play.Run("enter Enemy");
        Assert.True(Play.Active("FailPanel"));
        Assert.Equal(0.01f, Time.timeScale);
        Assert.DoesNotContain("ad: Failed", Play.Output("wait 1", "hit Enemy"));
        Level("Level11");
        Play.Run("hit Enemy");
        Assert.True(Play.Active("FailPanel"));
    }

    [Fact]
    public void CountdownShowsTheTimeAndFailsAtZero()
    {
        // The countdown starts at 01:30. With half a second short of 90 seconds elapsed, it still
        // reads 00:01 and the level has not failed; 1.5 seconds more take it to 00:00 and show the
        // fail panel.
        Level("Level11");
        Assert.Equal("01:30", Play.Text("TimeDisplay"));
        Play.Run("wait 30");
        Assert.Equal("01:00", Play.Text("TimeDisplay"));
        Play.Run("wait 1");
        Assert.Equal("00:59", Play.Text("TimeDisplay"));
        Play.Run("wait 58.5");
        Assert.Equal("00:01", Play.Text("TimeDisplay"));
        Assert.False(Play.Active("FailPanel"));
        Play.Run("wait 1.5");
        Assert.Equal("00:00", Play.Text("TimeDisplay"));
        Assert.True(Play.Active("FailPanel"));
    }

    [Fact]
    public void PauseStretchesScaledWaitsUntilResume()
    {
        // While paused, scaled time stands still: the 8-second intro stays up and the clock stays
        // at 01:30. Resume restores a time scale of 1, and the intro then ends within 8 more
        // seconds.
        Level("Level11");
        Play.Run("Pause", "wait 8");
        Assert.True(Play.Active("PausePanel"));
        Assert.True(Play.Active("InstructionPanel_1"));
        Assert.Equal("01:30", Play.Text("TimeDisplay"));
        Play.Run("Resume", "wait 8");
        Assert.False(Play.Active("PausePanel"));
        Assert.False(Play.Active("InstructionPanel_1"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void CameraCyclesAndWraps()
    {
        // Each press moves to the next camera, and the press after Camera3 wraps back to Camera1.
        Level("Level11");
        Play.Run("Camera");
        Assert.Equal(new[] { false, true, false }, new[] { "Camera1", "Camera2", "Camera3" }.Select(Play.Active));
        Play.Run("Camera", "Camera");
        Assert.Equal(new[] { true, false, false }, new[] { "Camera1", "Camera2", "Camera3" }.Select(Play.Active));
    }

    [Fact]
    public void ControlChangeRotatesAndAppliesOnReload()
    {
        // Each ControlChange moves the saved control from Button to Tilt to Steering and back to
        // Button. The steering flags are set only when the level loads, so Tilt has no effect
        // until Replay.
        Level("Level11");
        Play.Run("ControlChange");
        Assert.Equal("Tilt", PlayerPrefs.GetString("Control"));
        Assert.False(RCC_Settings.Instance.useAccelerometerForSteering);
        Play.Run("ControlChange");
        Assert.Equal("Steering", PlayerPrefs.GetString("Control"));
        Play.Run("ControlChange");
        Assert.Equal("Button", PlayerPrefs.GetString("Control"));
        Play.Run("ControlChange", "Replay", "wait 0.1");
        Assert.True(RCC_Settings.Instance.useAccelerometerForSteering);
    }

    [Fact]
    public void NextAfterLevelTenOpensTheModeTwoGrid()
    {
        // Level20 is mode one's tenth level, and Next from it opens the mode-two grid instead of
        // another level.
        Level("Level20");
        Play.Run("Next");
        Assert.Equal("LevelSelection2", Engine.loadedScene);
    }

    [Fact]
    public void IgnoredColliderDoesNotFail()
    {
        // A collision with RoadBlock is ignored, and the Enemy hit afterwards shows that failure
        // detection still works.
        Level("Level11");
        Engine.Collide(Play.Obj("Ambulance"), Play.Obj("RoadBlock"));
        Play.Run("wait 0.1");
        Assert.False(Play.Active("FailPanel"));
        Play.Run("hit Enemy");
        Assert.True(Play.Active("FailPanel"));
    }

    [Fact]
    public void GizmosDrawEachWaypoint()
    {
        // Each waypoint is drawn as a red sphere of radius 0.25, and exactly one icon line is
        // printed; splitting on '\n' still works with "\r\n" endings, because only the start of
        // each line is checked.
        Level("Level11");
        string output = Play.Output("gizmos");
        Assert.Contains("gizmo: sphere (510, 299, -460) radius 0.25 color (1, 0, 0, 1)", output);
        Assert.Single(output.Split('\n'), l => l.StartsWith("gizmo: icon"));
        Assert.Contains("gizmo: icon Patient at (530, 299.38, -460)", output);
    }

    [Fact]
    public void WheelsAndMenuModelSpin()
    {
        // The menu model turns 40 degrees about z in one second, compared at whole-degree
        // precision; the wheel's x angle is compared at one decimal place.
        Play.Begin("wait 1");
        Assert.Equal(40f, Play.Obj("MenuModel").transform.rotation.eulerAngles.z, 0);
        Level("Level11");
        Assert.Equal(5f * 5, Play.Obj("WheelFL").transform.rotation.eulerAngles.x, 1);
    }
}

public class ModeTwoTests
{
    /// <summary>
    /// Like the mode-one helper, but it opens a level from the mode-two grid.
    /// </summary>
    static void Level(string button) { Play.Begin("Play", "Mode2", button, "Button", "wait 0.1"); }

    [Fact]
    public void ParkCutsceneCompleteUnlockAndFail()
    {
        // Reaching both park points starts the nurse cutscene: the nurse camera replaces RccCam
        // and the ambulance turns kinematic, and after 7.5 more seconds driving resumes. Both
        // complete triggers save lv1; back in the grid, lock "2" is gone and lock "3" remains. A
        // replay that ends on Enemy shows only the fail panel.
        Level("Level01");
        Play.Run("enter ParkPoint1", "enter ParkPoint2", "wait 3");
        Assert.True(Play.Active("Nurse_Cam"));
        Assert.False(Play.Active("RccCam"));
        Assert.True(Play.Obj("Ambulance").GetComponent<Rigidbody>().isKinematic);
        Play.Run("wait 7.5");
        Assert.True(Play.Active("RccCam"));
        Assert.True(Play.Active("RccButtons"));
        Assert.False(Play.Obj("Ambulance").GetComponent<Rigidbody>().isKinematic);
        Play.Run("enter Complete", "enter Complete1", "wait 0.1");
        Assert.True(Play.Active("CompletePanel"));
        Assert.Equal(1, PlayerPrefs.GetInt("lv1"));
        Play.Run("Home", "Play", "Mode2", "wait 0.1");
        Assert.False(Play.Active("2"));
        Assert.True(Play.Active("3"));
        Play.Run("Level01", "Button", "wait 0.1", "hit Enemy", "wait 0.1");
        Assert.True(Play.Active("FailPanel"));
        Assert.False(Play.Active("CompletePanel"));
    }

    [Fact]
    public void OneParkPointAloneStartsNoCutscene()
    {
        // Entering the same point twice sets only its own flag, and without both flags no cutscene
        // starts.
        Level("Level01");
        Play.Run("enter ParkPoint1", "enter ParkPoint1", "wait 2");
        Assert.True(ParkPointLvl1.ScenePoint1);
        Assert.False(ParkPointLvl1.ScenePoint2);
        Assert.True(Play.Active("RccCam"));
        Assert.False(Play.Active("Nurse_Cam"));
    }

    [Fact]
    public void LevelFourStretcherSceneLeadsItsCamera()
    {
        // In level four the stretcher scene comes before its camera: the scene is active at 6.2
        // seconds, the camera by 6.7, and control returns to RccCam by 10.7.
        Level("Level04");
        Play.Run("enter ParkPoint1", "enter ParkPoint2", "wait 6.2");
        Assert.True(Play.Active("StretcherScenelvl4"));
        Assert.False(Play.Active("Nursecamlvl4"));
        Play.Run("wait 0.5");
        Assert.True(Play.Active("Nursecamlvl4"));
        Play.Run("wait 4");
        Assert.True(Play.Active("RccCam"));
    }

    [Fact]
    public void LevelTenWritesNoKeyAndNextOpensTheGrid()
    {
        // Completing the last mode-two level writes no "lv" key at all, and Next from it returns
        // to the mode-two grid.
        Level("Level10");
        Play.Run("enter Complete1", "enter Complete", "wait 0.1");
        Assert.True(Play.Active("CompletePanel"));
        Assert.DoesNotContain(PlayerPrefs.values.Keys, k => k.StartsWith("lv"));
        Play.Run("Next");
        Assert.Equal("LevelSelection2", Engine.loadedScene);
    }
}

public class PedestrianTests
{
    [Fact]
    public void EachZoneSwitchesTheAnimationKind()
    {
        // Each walk command moves the pedestrian into one zone, and the animator state then begins
        // with that zone's kind.
        Play.Begin("Play", "Mode1", "Level11", "Button", "wait 0.1");
        Animator animator = Play.Obj("Pedestrian").GetComponent<Animator>();
        foreach (string kind in new[] { "Move", "Jump", "Idle" })
        {
            Play.Run("walk " + kind);
            Assert.StartsWith(kind, animator.state);
        }
    }

    [Fact]
    public void OnlyCharacterActionsReactAndZonesBecomeTriggers()
    {
        // Zones are triggers once the level loads, and a trigger from the Ambulance leaves the
        // pedestrian's animator state empty, because only character actions react.
        Play.Begin("Play", "Mode2", "Level01", "Button", "wait 0.1");
        Assert.True(Play.Obj("MoveZone").GetComponent<Collider>().isTrigger);
        Engine.Trigger(Play.Obj("Ambulance"), Play.Obj("MoveZone"));
        Assert.Equal("", Play.Obj("Pedestrian").GetComponent<Animator>().state);
    }
}
