/*
 * Drives the level selection screen in two steps: a LevelNN button hides the levels panel, stores
 * the chosen level and shows the control panel, then a control button (Button, Tilt or Steer)
 * stores the control scheme, shows the loading panel and loads GamePlay1. Each step also swaps ad
 * banners through ADManager. Every frame, the level buttons named 12 to 20 are hidden while the
 * matching "lvNN" PlayerPrefs flag of the level before them is 1. Progress and choices reach later
 * scenes through PlayerPrefs and the static LevelNo.
 */
using UnityEngine;
using System.Collections;

public class LevelSelection1 : MonoBehaviour
{
    public GameObject levelsPanel;
    public GameObject loading;
    public GameObject music;
    public GameObject ControlPanel;
    public AudioSource Sound_Player;


    /// <summary>
    /// Level picked on this screen, 1 to 10; static so it outlives the scene load into GamePlay1.
    /// </summary>
    public static int LevelNo;

    /// <summary>
    /// Set by the first instance to run Start; later instances never overwrite it.
    /// </summary>
    static LevelSelection1 instance;

    /// <summary>
    /// Level button objects looked up by name in Start and hidden in Update as levels are unlocked.
    /// </summary>
    GameObject l12, l13, l14, l15, l16, l17, l18, l19, l20;


    public static LevelSelection1 Instance
    {
        get
        {
            return instance;
        }
    }


    // Use this for initialization
    void Start()
    {
        if (instance == null)
        {
            instance = this;
        }

        // GameObject.Find only returns active objects, so these buttons must be active when Start
        // runs, and Update uses the references without a null check.
        l12 = GameObject.Find("12");
        l13 = GameObject.Find("13");
        l14 = GameObject.Find("14");
        l15 = GameObject.Find("15");
        l16 = GameObject.Find("16");
        l17 = GameObject.Find("17");
        l18 = GameObject.Find("18");
        l19 = GameObject.Find("19");
        l20 = GameObject.Find("20");
        // Restores normal time in case the previous scene left the game paused.
        Time.timeScale = 1;
        // Music on or off follows the choice made in MainMenu.
        if (MainMenu.musicCheck)
        {
            music.SetActive(true);
        }
        else
        {
            music.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Example: once "lv11" is 1 the object named "12" is hidden, and so on up to "lv19" hiding
        // "20". A missing key reads as 0 and leaves the object shown; once hidden, an object is
        // not shown again by this code.
        if (PlayerPrefs.GetInt("lv11") == 1)
        {
            l12.SetActive(false);
        }
        if (PlayerPrefs.GetInt("lv12") == 1)
        {
            l13.SetActive(false);
        }
        if (PlayerPrefs.GetInt("lv13") == 1)
        {
            l14.SetActive(false);
        }
        if (PlayerPrefs.GetInt("lv14") == 1)
        {
            l15.SetActive(false);
        }
        if (PlayerPrefs.GetInt("lv15") == 1)
        {
            l16.SetActive(false);
        }
        if (PlayerPrefs.GetInt("lv16") == 1)
        {
            l17.SetActive(false);
        }
        if (PlayerPrefs.GetInt("lv17") == 1)
        {
            l18.SetActive(false);
        }
        if (PlayerPrefs.GetInt("lv18") == 1)
        {
            l19.SetActive(false);
        }
        if (PlayerPrefs.GetInt("lv19") == 1)
        {
            l20.SetActive(false);
        }
    }

    public void Back()
    {
        Application.LoadLevel("ModeSelection");

        ADManager.Instance.BackPress();
    }

    /// <summary>
    /// Level11 to Level20 differ only in the number they store: Level15 sets LevelNo and "Number"
    /// both to 5, Level20 sets both to 10.
    /// </summary>
    public void Level11()
    {
        levelsPanel.SetActive(false);
        LevelNo = 1;
        PlayerPrefs.SetInt("Number", 1);
        ControlPanel.SetActive(true);
        // Swaps the small top-left banner for the large one while the control panel is open.
        ADManager.Instance.HideBannerTopLeft();
        ADManager.Instance.ShowBannerTopLeftLarge();
    }

    public void Level12()
    {
        levelsPanel.SetActive(false);
        LevelNo = 2;
        PlayerPrefs.SetInt("Number", 2);
        ControlPanel.SetActive(true);
        ADManager.Instance.HideBannerTopLeft();
        ADManager.Instance.ShowBannerTopLeftLarge();
    }
    public void Level13()
    {
        levelsPanel.SetActive(false);
        LevelNo = 3;
        PlayerPrefs.SetInt("Number", 3);
        ControlPanel.SetActive(true);
        ADManager.Instance.HideBannerTopLeft();
        ADManager.Instance.ShowBannerTopLeftLarge();
    }
    public void Level14()
    {
        levelsPanel.SetActive(false);
        LevelNo = 4;
        PlayerPrefs.SetInt("Number", 4);
        ControlPanel.SetActive(true);
        ADManager.Instance.HideBannerTopLeft();
        ADManager.Instance.ShowBannerTopLeftLarge();
    }
    public void Level15()
    {
        levelsPanel.SetActive(false);
        LevelNo = 5;
        PlayerPrefs.SetInt("Number", 5);
        ControlPanel.SetActive(true);
        ADManager.Instance.HideBannerTopLeft();
        ADManager.Instance.ShowBannerTopLeftLarge();
    }
    public void Level16()
    {
        levelsPanel.SetActive(false);
        LevelNo = 6;
        PlayerPrefs.SetInt("Number", 6);
        ControlPanel.SetActive(true);
        ADManager.Instance.HideBannerTopLeft();
        ADManager.Instance.ShowBannerTopLeftLarge();
    }
    public void Level17()
    {
        levelsPanel.SetActive(false);
        LevelNo = 7;
        PlayerPrefs.SetInt("Number", 7);
        ControlPanel.SetActive(true);
        ADManager.Instance.HideBannerTopLeft();
        ADManager.Instance.ShowBannerTopLeftLarge();
    }
    public void Level18()
    {
        levelsPanel.SetActive(false);
        LevelNo = 8;
        PlayerPrefs.SetInt("Number", 8);
        ControlPanel.SetActive(true);
        ADManager.Instance.HideBannerTopLeft();
        ADManager.Instance.ShowBannerTopLeftLarge();
    }
    public void Level19()
    {
        levelsPanel.SetActive(false);
        LevelNo = 9;
        PlayerPrefs.SetInt("Number", 9);
        ControlPanel.SetActive(true);
        ADManager.Instance.HideBannerTopLeft();
        ADManager.Instance.ShowBannerTopLeftLarge();
    }
    public void Level20()
    {
        levelsPanel.SetActive(false);
        LevelNo = 10;
        PlayerPrefs.SetInt("Number", 10);
        ControlPanel.SetActive(true);
        ADManager.Instance.HideBannerTopLeft();
        ADManager.Instance.ShowBannerTopLeftLarge();
    }

    /// <summary>
    /// Starting this coroutine runs it up to the yield and returns, so the calling method finishes
    /// its banner changes before the level load is reached.
    /// </summary>
    IEnumerator Scene1()
    {
        yield return new WaitForSeconds(0);

        Application.LoadLevel("GamePlay1");
    }
    public void Button()
    {
        // The stored string ("Button", "Tilt" or "Steering") is the only difference between the
        // three control methods.
        PlayerPrefs.SetString("Control", "Button");
        ControlPanel.SetActive(false);
        loading.SetActive(true);
        StartCoroutine(Scene1());
        // Undoes the large top-left banner set by the LevelNN call and shows the large top-right
        // one for the loading period.
        ADManager.Instance.HideBannerTopLeftLarge();
        ADManager.Instance.ShowBannerTopLeft();
        ADManager.Instance.HideBannerTopRight();
        ADManager.Instance.ShowBannerTopRightLarge();
    }
    public void Tilt()
    {
        PlayerPrefs.SetString("Control", "Tilt");
        ControlPanel.SetActive(false);
        loading.SetActive(true);
        StartCoroutine(Scene1());
        ADManager.Instance.HideBannerTopLeftLarge();
        ADManager.Instance.ShowBannerTopLeft();
        ADManager.Instance.HideBannerTopRight();
        ADManager.Instance.ShowBannerTopRightLarge();
    }
    public void Steer()
    {
        PlayerPrefs.SetString("Control", "Steering");
        ControlPanel.SetActive(false);
        loading.SetActive(true);
        StartCoroutine(Scene1());
        ADManager.Instance.HideBannerTopLeftLarge();
        ADManager.Instance.ShowBannerTopLeft();
        ADManager.Instance.HideBannerTopRight();
        ADManager.Instance.ShowBannerTopRightLarge();
    }
}
