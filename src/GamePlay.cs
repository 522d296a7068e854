/*
 * Runs one level of the GamePlay scene. Start resets the shared flags and the time scale, and
 * copies the Control preference into the two RCC steering flags. It also shows the Lvl object
 * chosen by LevelSelection.LevelNo, turns on the car camera and buttons, and switches the ads to
 * the smart banner. Update polls the static IsCompleted and IsFailed each frame and passes the
 * first one seen to EndLevel, which clears levelRunning so that neither result runs again until
 * the next load. Replay, Home and Next are button handlers that queue a scene load and swap the
 * banners.
 */
using UnityEngine;

/// <summary>
/// Mode-2 level controller in scene "GamePlay". ParkPointLvl1 on the vehicle runs each level's
/// nurse and stretcher cutscene through the objects below and sets IsCompleted or IsFailed, which
/// Update turns into the complete or fail panel.
/// </summary>
public class GamePlay : MonoBehaviour
{
    [Header("Panels")]
    [SerializeField]
    public GameObject CompletePanel;
    public GameObject FailPanel;
    /// <summary>
    /// Start turns these on and EndLevel turns them off, so the controls vanish when the result
    /// panel appears.
    /// </summary>
    public GameObject RccButtons;
    public GameObject RccCam;

    [Header("Levels")]
    [SerializeField]
    public GameObject Lvl1;
    public GameObject Lvl2;
    public GameObject Lvl3;
    public GameObject Lvl4;
    public GameObject Lvl5;
    public GameObject Lvl6;
    public GameObject Lvl7;
    public GameObject Lvl8;
    public GameObject Lvl9;
    public GameObject Lvl10;

    [Space(5f)]
    [Header("Other")]
    [SerializeField]
    public GameObject ParkPoint;

    [Space(5f)]
    [Header("Nurse_Scene")]
    [SerializeField]
    public GameObject Nurse_Cam;
    public GameObject Nurse_Cam2;
    public GameObject Nurse_Cam3;
    public GameObject Nurse_Cam4;
    public GameObject Nurse_Cam5;
    public GameObject Nurse_Cam6;
    public GameObject Nurse_Cam7;
    public GameObject Nurse_Cam8;
    public GameObject Nurse_Cam9;
    public GameObject Nurse_Cam10;
    public GameObject Nurse;
    public GameObject Nurse2;
    public GameObject Nurse3;
    public GameObject Nurse4;
    public GameObject Nurse5;
    public GameObject Nurse6;
    public GameObject Nurse7;
    public GameObject Nurse8;
    public GameObject Nurse9;
    public GameObject Nurse10;
    public GameObject Stretcher;
    public GameObject Stretcher2;
    public GameObject Stretcher3;
    public GameObject Stretcher4;
    public GameObject Stretcher5;
    public GameObject Stretcher6;
    public GameObject Stretcher7;
    public GameObject Stretcher8;
    public GameObject Stretcher9;
    public GameObject Stretcher10;

    [Space(5f)]
    [Header("Stretcher_Scene")]
    [SerializeField]
    public GameObject Nursecamlvl1;
    public GameObject Nursecamlvl2;
    public GameObject Nursecamlvl3;
    public GameObject Nursecamlvl4;
    public GameObject Nursecamlvl5;
    public GameObject Nursecamlvl6;
    public GameObject Nursecamlvl7;
    public GameObject Nursecamlvl8;
    public GameObject Nursecamlvl9;
    public GameObject Nursecamlvl10;
    public GameObject StretcherScenelvl1;
    public GameObject StretcherScenelvl2;
    public GameObject StretcherScenelvl3;
    public GameObject StretcherScenelvl4;
    public GameObject StretcherScenelvl5;
    public GameObject StretcherScenelvl6;
    public GameObject StretcherScenelvl7;
    public GameObject StretcherScenelvl8;
    public GameObject StretcherScenelvl9;
    public GameObject StretcherScenelvl10;

    [Space(5f)]
    [Header("Passangers")]
    [SerializeField]
    public GameObject Passanger1;
    public GameObject Passanger2;
    public GameObject Passanger3;
    public GameObject Passanger4;
    public GameObject Passanger5;
    public GameObject Passanger7;
    public GameObject Passanger8;
    public GameObject Passanger9;
    public GameObject Passanger11;
    public GameObject Passanger13;
    public GameObject Passanger14;
    public GameObject Passanger15;
    public GameObject Passanger16;
    public GameObject Passanger17;
    public GameObject Passanger19;

    /// <summary>
    /// Static, so every GamePlay and the scripts that set these flags share one value.
    /// </summary>
    public static bool IsCompleted;
    public static bool IsFailed;
    // Guards the complete and fail paths so that only one of them runs, once per scene load.
    private bool levelRunning = true;

    void Start()
    {
        // Static, so they survive Application.LoadLevel; reset so that Replay and Next start clean.
        IsCompleted = false;
        IsFailed = false;
        levelRunning = true;
        // Undoes EndLevel's 0.01, which outlives the reload because Time.timeScale is static.
        Time.timeScale = 1;

        // An unset Control reads as an empty string and matches none of the three, so the RCC
        // flags keep their previous values.
        if (PlayerPrefs.GetString("Control") == "Button")
        {
            RCC_Settings.Instance.useAccelerometerForSteering = false;
            RCC_Settings.Instance.useSteeringWheelForSteering = false;
        }
        if (PlayerPrefs.GetString("Control") == "Tilt")
        {
            RCC_Settings.Instance.useAccelerometerForSteering = true;
            RCC_Settings.Instance.useSteeringWheelForSteering = false;
        }
        if (PlayerPrefs.GetString("Control") == "Steering")
        {
            RCC_Settings.Instance.useAccelerometerForSteering = false;
            RCC_Settings.Instance.useSteeringWheelForSteering = true;
        }

        GameObject[] levels = { Lvl1, Lvl2, Lvl3, Lvl4, Lvl5, Lvl6, Lvl7, Lvl8, Lvl9, Lvl10 };
        // A LevelNo outside 1 to 10, such as 0 or 11, shows no level.
        if (LevelSelection.LevelNo >= 1 && LevelSelection.LevelNo <= levels.Length)
        {
            levels[LevelSelection.LevelNo - 1].SetActive(true);
        }
        RccCam.SetActive(true);
        RccButtons.SetActive(true);

        // During play only the smart banner shows; EndLevel swaps it for the two top banners, and
        // Replay and Next swap them back.
        ADManager.Instance.HideBannerTopLeft();
        ADManager.Instance.HideBannerTopRight();
        ADManager.Instance.HideBannerTopRightLarge();
        ADManager.Instance.ShowBannerSmart();
    }

    void Update()
    {
        // If both flags are set in one frame, completion runs first and clears levelRunning, so
        // the fail branch is skipped.
        if (IsCompleted && levelRunning)
        {
            // "lvN" unlocks level N + 1 on the mode-2 grid; level 10 has no next level to unlock.
            if (LevelSelection.LevelNo < 10)
            {
                // For example, LevelNo 4 stores lv4 = 1.
                PlayerPrefs.SetInt("lv" + LevelSelection.LevelNo, 1);
            }
            EndLevel(CompletePanel);
            // The ad call comes after EndLevel, once the panel and banners have changed.
            ADManager.Instance.Cleared();
        }

        if (IsFailed && levelRunning)
        {
            EndLevel(FailPanel);
            ADManager.Instance.Failed();
        }
    }

    // Shows the result panel in place of the controls and freezes play with the 0.01 time scale.
    void EndLevel(GameObject panel)
    {
        levelRunning = false;
        panel.SetActive(true);
        RccButtons.SetActive(false);
        // At 0.01 each frame advances scaled time a hundredth as much, so a 1 s WaitForSeconds
        // takes 100 s, yet Update still runs.
        Time.timeScale = 0.01f;
        ADManager.Instance.HideBannerSmart();
        ADManager.Instance.ShowBannerTopLeftLarge();
        ADManager.Instance.ShowBannerTopRight();
    }

    public void Replay()
    {
        // LevelSelection.LevelNo keeps its value, so the same level is played again.
        Application.LoadLevel(Application.loadedLevel);
        // The load takes effect at the end of the frame, so these banner calls still run here, and
        // the reloaded Start then makes its own banner calls.
        ADManager.Instance.HideBannerTopLeftLarge();
        ADManager.Instance.HideBannerTopRight();
        ADManager.Instance.ShowBannerSmart();
    }

    public void Home()
    {
        // Home leaves the large top-right banner showing, where Replay and Next show the smart
        // one.
        Application.LoadLevel("MainMenu");
        ADManager.Instance.HideBannerTopRight();
        ADManager.Instance.HideBannerTopLeftLarge();
        ADManager.Instance.ShowBannerTopRightLarge();
    }

    /// <summary>
    /// Levels 1-9 reload this scene with LevelNo + 1; after level 10 the mode-2 grid opens.
    /// </summary>
    public void Next()
    {
        // LevelNo 9 reloads as level 10. At 10 or above the grid scene loads and LevelNo keeps its
        // value.
        if (LevelSelection.LevelNo < 10)
        {
            LevelSelection.LevelNo = LevelSelection.LevelNo + 1;
            // Loading by index rebuilds the same scene, and its Start picks up the new LevelNo.
            Application.LoadLevel(Application.loadedLevel);
        }
        else
        {
            Application.LoadLevel("LevelSelection2");
        }
        ADManager.Instance.HideBannerTopLeftLarge();
        ADManager.Instance.HideBannerTopRight();
        ADManager.Instance.ShowBannerSmart();
    }
}
