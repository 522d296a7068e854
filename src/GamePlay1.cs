/*
 * Runs one driving level chosen by the static LevelSelection1.LevelNo (1 to 10). Start places the
 * player, enables that level's objects and mission text, switches off some traffic cars, applies
 * the steering mode stored in PlayerPrefs, and starts two coroutines by name: LevelIntro and the
 * LevelTimeDisplay countdown. Update swaps the driving buttons for the Werfer button when
 * ParkPointLvl2.Werfer_Button_Bool is raised, saves a completion key once CheckComplete is set,
 * and shows the fail panel once when IsFailed or TimeOver is true. Pressing the Werfer button
 * stops the countdown and starts ShowComplete. Fail, complete and Pause all slow Time.timeScale to
 * 0.01 and swap ad banners through ADManager.Instance.
 */
using UnityEngine;

using System.Collections;
using UnityEngine.UI;




public class GamePlay1 : MonoBehaviour
{
     [Header("Panels")]
     [SerializeField]
     public GameObject PausePanel;
     public GameObject CompletePanel;
     public GameObject FailPanel;
     /// <summary>
     /// LevelIntro switches RccCam and RccButtons on when the intro ends; the fail, complete and
     /// pause paths switch RccButtons off again.
     /// </summary>
     public GameObject RccButtons;
     public GameObject RccCam;

    [Header("Vehicles")]
    [SerializeField]
    public GameObject Ambulance;

    /// <summary>
    /// Start activates exactly one of these, the one matching LevelSelection1.LevelNo.
    /// </summary>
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


    /// <summary>
    /// LevelIntro shows the current level's panel for the 8-second intro, then hides it.
    /// </summary>
    [Header("Instruction_Panels")]
    [SerializeField]
    public GameObject InstructionPanel_1;
    public GameObject InstructionPanel_2;
    public GameObject InstructionPanel_3;
    public GameObject InstructionPanel_4;
    public GameObject InstructionPanel_5;
    public GameObject InstructionPanel_6;
    public GameObject InstructionPanel_7;
    public GameObject InstructionPanel_8;
    public GameObject InstructionPanel_9;
    public GameObject InstructionPanel_10;

    [Header("Loadings")]
     [SerializeField]
   public GameObject Loading;

    [Header("Others")]
    [SerializeField]
    public Text TimeDisplay;

    /// <summary>
    /// Camera() steps through this array, keeping one entry active at a time.
    /// </summary>
    [Space(5f)]
    [Header("Camera_Change")]
    [SerializeField]
    public GameObject[] cameras;

    /// <summary>
    /// Each intro camera is active only during its level's 8-second intro in LevelIntro.
    /// </summary>
    [Space(5f)]
    [Header("Scene_Obj_Lvl1")]
    [SerializeField]
    public GameObject Scene_Cam1;
    public GameObject Scene_Cam2;
    public GameObject Scene_Cam3;
    public GameObject Scene_Cam4;
    public GameObject Scene_Cam5;
    public GameObject Scene_Cam6;
    public GameObject Scene_Cam7;
    public GameObject Scene_Cam8;
    public GameObject Scene_Cam9;
    public GameObject Scene_Cam10;

    [Space(5f)]
    [Header("Other")]
    [SerializeField]
    public GameObject ParkPoint;
    public GameObject Werfer_Button;
    /// <summary>
    /// Werfer_Buton sets the "MyAnim" bool on this animator, so the controller needs a parameter
    /// with that name.
    /// </summary>
    public Animator AnimWerfer;

    /// <summary>
    /// Each level disables a different subset of these, either in Start or after the intro in
    /// LevelIntro.
    /// </summary>
    [Space(5f)]
    [Header("TrafficCars")]
    [SerializeField]
    public GameObject TrafficCar1;
    public GameObject TrafficCar2;
    public GameObject TrafficCar3;
    public GameObject TrafficCar4;
    public GameObject TrafficCar5;
    public GameObject TrafficCar6;
    public GameObject TrafficCar7;
    public GameObject TrafficCar8;
    public GameObject TrafficCar9;
    public GameObject TrafficCar10;

    [Space(5f)]
    [Header("Text")]
    [SerializeField]
    public GameObject Text1;
    public GameObject Text2;
    public GameObject Text3;
    public GameObject Text4;
    public GameObject Text5;
    public GameObject Text6;
    public GameObject Text7;
    public GameObject Text8;
    public GameObject Text9;
    public GameObject Text10;
    /// <summary>
    /// Hidden on fail and pause, and on complete for level 1 only; Replay and Resume show it again.
    /// </summary>
    public GameObject LevelNo;

    public GameObject Environment;
    

    /// <summary>
    /// Found by the "Player" tag in Start. Every level block moves it, and its AudioSource is
    /// stopped and played on pause, fail and resume, so the scene needs an active object with that
    /// tag.
    /// </summary>
    private GameObject player;
    /// <summary>
    /// This class only ever assigns false, in Start and at the top of every Update.
    /// </summary>
    public static bool IsCompleted;
    /// <summary>
    /// Update treats true as a failure. This class only clears it, in Start.
    /// </summary>
    public static bool IsFailed;

    /// <summary>
    /// Seconds given to LevelTimeDisplay. For level 1 it is 60+25+6 = 91.
    /// </summary>
    private int targetTime;
    /// <summary>
    /// Loaded from the "TotalScore" key in Start and only printed here.
    /// </summary>
    private int totalScore;
    /// <summary>
    /// Set by ShowComplete after its delay. Update then writes the level's completion key on every
    /// frame while it stays true.
    /// </summary>
    private bool CheckComplete;
    /// <summary>
    /// Set by LevelTimeDisplay when the countdown reaches zero. Update turns it into a failure on
    /// the next frame.
    /// </summary>
    private bool TimeOver;
    public static bool Skip;
    /// <summary>
    /// Its AudioSource plays once per second for the last ten seconds of the countdown. The object
    /// itself is switched off on fail and pause.
    /// </summary>
    public GameObject AudioSourceTikTik;
    /// <summary>
    /// ControlChange sets this to 1. Start re-applies the steering mapping only when it is above
    /// zero.
    /// </summary>
    private int controlCounter;
    /// <summary>
    /// Index into cameras of the camera Camera() last activated. It starts at 0.
    /// </summary>
    private int ind;
    /// <summary>
    /// Lets the failure block in Update run only once per scene load, even though IsFailed or
    /// TimeOver stays true on later frames.
    /// </summary>
    private bool canFail = true;


    void Start()
    {

        // These static fields keep their values when Replay or Next reloads the scene, so they are
        // cleared here for the new attempt.
        IsCompleted = false;
        CheckComplete = false;
        Skip = false;
        IsFailed = false;
        canFail = true;

        // PlayerPrefs.GetInt returns 0 when the key has never been saved.
        totalScore = PlayerPrefs.GetInt("TotalScore");
        print("Score" + totalScore);

        player = GameObject.FindWithTag("Player");
       
        // Maps the stored control mode to the two RCC steering flags. Any other stored value
        // leaves RCC_Settings as it was.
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

        // Levels 1, 2, 3, 4, 6 and 10 share one start pose; levels 5, 7, 8 and 9 share the other.
        // If LevelNo is outside 1 to 10, no block runs, targetTime stays 0, and the countdown ends
        // at once, setting TimeOver.
        if (LevelSelection1.LevelNo == 1)
        {

            player.transform.position = new Vector3(515.4911f, 299.2652f, -468.8238f);
            player.transform.rotation = Quaternion.Euler(-1.376f, 5.165f, -3.653f);
            Lvl1.SetActive(true);
            // Starts the intro coroutine by name. Renaming LevelIntro without updating these strings
            // silently stops the intro, because the string is only looked up at runtime.
            StartCoroutine("LevelIntro");
            Text1.SetActive(true);
            // 91 seconds. The countdown decrements before it first displays, so the first text
            // shown is "01:30".
            targetTime = 60+25+6;

        }

        if (LevelSelection1.LevelNo == 2)
        {
            player.transform.position = new Vector3(515.4911f, 299.2652f, -468.8238f);
            player.transform.rotation = Quaternion.Euler(-1.376f, 5.165f, -3.653f);
            Lvl2.SetActive(true);
            StartCoroutine("LevelIntro");
            // Some levels switch off particular traffic cars here. Levels 8 and 10 do it later, in
            // LevelIntro, after the intro camera has shown them.
            TrafficCar3.SetActive(false);
            TrafficCar8.SetActive(false);
            Text2.SetActive(true);
            targetTime = 90+25;
        }


        if (LevelSelection1.LevelNo == 3)
        {

            player.transform.position = new Vector3(515.4911f, 299.2652f, -468.8238f);
            player.transform.rotation = Quaternion.Euler(-1.376f, 5.165f, -3.653f);
            Lvl3.SetActive(true);
            TrafficCar1.SetActive(false);
            TrafficCar2.SetActive(false);
            Text3.SetActive(true);
             StartCoroutine("LevelIntro");
            targetTime = 90 +25;
        }

        if (LevelSelection1.LevelNo == 4)
        {

            player.transform.position = new Vector3(515.4911f, 299.2652f, -468.8238f);
            player.transform.rotation = Quaternion.Euler(-1.376f, 5.165f, -3.653f);
            Lvl4.SetActive(true);
            TrafficCar1.SetActive(false);
            TrafficCar2.SetActive(false);
            StartCoroutine("LevelIntro");
            Text4.SetActive(true);
            targetTime = 90+25+6;
        }


        if (LevelSelection1.LevelNo == 5)
        {

            player.transform.position = new Vector3(862.53f, 299.3506f, -186.76f);
            player.transform.rotation = Quaternion.Euler(-1.392f, -89.733f, 0f);
            Lvl5.SetActive(true);
            StartCoroutine("LevelIntro");
            TrafficCar3.SetActive(false);
            TrafficCar8.SetActive(false);
            TrafficCar9.SetActive(false);
            TrafficCar10.SetActive(false);
            Text5.SetActive(true);
            // 125 seconds. The first display is "02:04": the decrement gives 124, minute is 2, and
            // the seconds part 4 takes the zero-padded branch.
            targetTime = 100 + 25 ;
        }

        if (LevelSelection1.LevelNo == 6)
        {

            player.transform.position = new Vector3(515.4911f, 299.2652f, -468.8238f);
            player.transform.rotation = Quaternion.Euler(-1.376f, 5.165f, -3.653f);
            Lvl6.SetActive(true);
            TrafficCar1.SetActive(false);
            TrafficCar2.SetActive(false);
            StartCoroutine("LevelIntro");
            Text6.SetActive(true);
            targetTime = 90+25+6;
        }

        if (LevelSelection1.LevelNo == 7)
        {

            player.transform.position = new Vector3(862.53f, 299.3506f, -186.76f);
            player.transform.rotation = Quaternion.Euler(-1.392f, -89.733f, 0f);
            Lvl7.SetActive(true);
            StartCoroutine("LevelIntro");
            TrafficCar9.SetActive(false);
            TrafficCar10.SetActive(false);
            Text7.SetActive(true);
            targetTime = 105 + 25 + 1;
        }


        if (LevelSelection1.LevelNo == 8)
        {

            player.transform.position = new Vector3(862.53f, 299.3506f, -186.76f);
            player.transform.rotation = Quaternion.Euler(-1.392f, -89.733f, 0f);
            Lvl8.SetActive(true);
            StartCoroutine("LevelIntro");
            TrafficCar1.SetActive(false);
            TrafficCar2.SetActive(false);
            Text8.SetActive(true);
            targetTime = 100 + 25;

        }

        if (LevelSelection1.LevelNo == 9)
        {

            player.transform.position = new Vector3(862.53f, 299.3506f, -186.76f);
            player.transform.rotation = Quaternion.Euler(-1.392f, -89.733f, 0f);
            Lvl9.SetActive(true);
            StartCoroutine("LevelIntro");
            Text9.SetActive(true);
            targetTime = 105 + 25;
        }

        if (LevelSelection1.LevelNo == 10)
        {

            player.transform.position = new Vector3(515.4911f, 299.2652f, -468.8238f);
            player.transform.rotation = Quaternion.Euler(-1.376f, 5.165f, -3.653f);
            Lvl10.SetActive(true);
            StartCoroutine("LevelIntro");
            Text10.SetActive(true);
            targetTime = 110 + 25;
        }

        // Control Button change...
        if (controlCounter > 0)
        {
            // Same mapping as at the top of Start, repeated only when controlCounter is above zero
            // on this instance.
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
        }
       

        // The countdown starts now, in parallel with the 8-second intro in LevelIntro, so the intro
        // time counts against targetTime.
        StartCoroutine("LevelTimeDisplay", targetTime);

        // During play the top banners are hidden and the smart banner is shown. The fail, pause
        // and complete paths reverse this.
        ADManager.Instance.HideBannerTopLeft();
        ADManager.Instance.HideBannerTopRight();
        ADManager.Instance.HideBannerTopRightLarge();
        ADManager.Instance.ShowBannerSmart();
    }

    void Update()
    {
        // The flag is static and is reset right after use, so the button swap happens once each
        // time it is raised.
        if (ParkPointLvl2.Werfer_Button_Bool)
        {
            Werfer_Button.SetActive(true);
            RccButtons.SetActive(false);
            ParkPointLvl2.Werfer_Button_Bool = false;
        }
        // Runs every frame, so IsCompleted reads false after any Update of this component.
        IsCompleted = false;

        // CheckComplete is never cleared after ShowComplete sets it, so the key is rewritten every
        // frame until the scene is left. Levels 1 to 9 each write "lv1" followed by the digit;
        // level 10 writes no key here.
        if (CheckComplete)
        {
            
            if (LevelSelection1.LevelNo == 1)
            {
                PlayerPrefs.SetInt("lv11", 1);
            }
            if(LevelSelection1.LevelNo == 2)
            {
                PlayerPrefs.SetInt("lv12", 1);
            }
            if (LevelSelection1.LevelNo == 3)
            {
                PlayerPrefs.SetInt("lv13", 1);
            }

            if (LevelSelection1.LevelNo == 4)
            {
                PlayerPrefs.SetInt("lv14", 1);
            }
            if (LevelSelection1.LevelNo == 5)
            {
                PlayerPrefs.SetInt("lv15", 1);
            }

            if (LevelSelection1.LevelNo == 6)
            {
                PlayerPrefs.SetInt("lv16", 1);
            }

            if (LevelSelection1.LevelNo == 7)
            {
               
                PlayerPrefs.SetInt("lv17", 1);
            }
            if (LevelSelection1.LevelNo == 8)
            {
                PlayerPrefs.SetInt("lv18", 1);
            }
            if (LevelSelection1.LevelNo == 9)
            {
                PlayerPrefs.SetInt("lv19", 1);
            }

        }

        
            
        
        // mission Target text Panel...

        if(LevelSelection1.LevelNo == 1)
        {
            // Because this runs every frame, anything else that hides the current mission text is
            // undone on the next frame.
            Text1.SetActive(true);
        }
        if (LevelSelection1.LevelNo == 2)
        {
            Text2.SetActive(true);
        }
        if (LevelSelection1.LevelNo == 3)
        {
            Text3.SetActive(true);
        }
        if (LevelSelection1.LevelNo == 4)
        {
            Text4.SetActive(true);
        }
        if (LevelSelection1.LevelNo == 5)
        {
            Text5.SetActive(true);
        }
        if (LevelSelection1.LevelNo == 6)
        {
            Text6.SetActive(true);
        }
        if (LevelSelection1.LevelNo == 7)
        {
            Text7.SetActive(true);
        }
        if (LevelSelection1.LevelNo == 8)
        {
            Text8.SetActive(true);
        }
       
        if (LevelSelection1.LevelNo == 10)
        {
            Text10.SetActive(true);
        }


        // TimeOver comes from the countdown, and IsFailed comes from whatever sets the static
        // flag. Either one leads to the same fail screen.
        if (IsFailed || TimeOver)
        {
            if (canFail)
            {
                canFail = false;
                // A failure during the wait after the Werfer button ends the level; no complete follows.
                StopCoroutine("ShowComplete");
                FailPanel.SetActive(true);
                RccButtons.SetActive(false);
                Werfer_Button.SetActive(false);
                AudioSourceTikTik.SetActive(false);
                LevelNo.SetActive(false);
                AudioSourceTikTik.SetActive(false);

                player.GetComponent<AudioSource>().Stop();
                RccCam.SetActive(false);
                // Uses 0.01 instead of 0, so the game keeps running at one percent speed. Scaled
                // waits stretch a hundredfold: a 7-second WaitForSeconds would take 700 real
                // seconds.
                Time.timeScale = 0.01f;
                ADManager.Instance.HideBannerSmart();
                ADManager.Instance.ShowBannerTopLeftLarge();
                ADManager.Instance.ShowBannerTopRight();
                // Pause makes the same Failed call, so the ad manager gets it on both pause and
                // failure.
                ADManager.Instance.Failed();
            }
        }
    }

    /// <summary>
    /// Restores the objects that pause and fail switched off, then reloads the current scene. The
    /// ad calls after the reload request still run in this frame, because the load completes later.
    /// </summary>
    public void Replay()//   button
    {
        RccCam.SetActive(true);

        LevelNo.SetActive(true);
        RccButtons.SetActive(true);
        AudioSourceTikTik.SetActive(true);
        player.GetComponent<AudioSource>().Play();

        Application.LoadLevel(Application.loadedLevel);
        ADManager.Instance.HideBannerTopLeftLarge();
        ADManager.Instance.HideBannerTopRight();
        ADManager.Instance.ShowBannerSmart();
    }

    public void Pause() // Button
    {
       
        // Time.timeScale drops to 0.01, which also slows the countdown's one-second waits and any
        // intro or complete delay still running.
        PausePanel.SetActive(true);
        RccButtons.SetActive(false);
        AudioSourceTikTik.SetActive(false);
        player.GetComponent<AudioSource>().Stop();
        LevelNo.SetActive(false);
        Time.timeScale = 0.01f;
        ADManager.Instance.HideBannerSmart();
        ADManager.Instance.ShowBannerTopLeftLarge();
        ADManager.Instance.ShowBannerTopRight();
        ADManager.Instance.Failed();
    }

    public void Resume() // Button  
    {
        // Undoes Pause, and also re-enables RccCam, which Pause leaves untouched.
        Time.timeScale = 1;
        
        PausePanel.SetActive(false);

        LevelNo.SetActive(true);
        
        AudioSourceTikTik.SetActive(true);
        RccButtons.SetActive(true);
        player.GetComponent<AudioSource>().Play();
        RccCam.SetActive(true);
        ADManager.Instance.HideBannerTopLeftLarge();
        ADManager.Instance.HideBannerTopRight();
        ADManager.Instance.ShowBannerSmart();
    }

    public void RateUs()
    {
        Application.OpenURL("");
    }

    public void Home()
    {
        // Loads the scene by name, so "MainMenu" must be in the build's scene list.
        Application.LoadLevel("MainMenu");
        ADManager.Instance.HideBannerTopRight();
        ADManager.Instance.HideBannerTopLeftLarge();
        ADManager.Instance.ShowBannerTopRightLarge();

    }

    public void Next()
    {
        // LevelNo is static, so the incremented value survives the reload and Start sets up the
        // next level. At level 10 the number is left unchanged and "LevelSelection2" is loaded
        // instead.
        if (LevelSelection1.LevelNo < 10)
        {
            LevelSelection1.LevelNo = LevelSelection1.LevelNo + 1;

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

    public void Camera() // camera count one by one...
    {
        // The array must hold at least one camera. With three cameras, presses move ind 0 to 1, 1
        // to 2, and 2 back to 0, so the first press shows cameras[1]. With one camera, the same
        // camera is turned back on.
        foreach (GameObject obj in cameras)
        {
            obj.SetActive(false);
        }

        if (ind == cameras.Length - 1)
        {
            cameras[ind].SetActive(false);
            ind = 0;
            cameras[ind].SetActive(true);
        }
        else
        {
            cameras[ind].SetActive(false);
            ind = ind + 1;
            cameras[ind].SetActive(true);
        }
    }

    public void ControlChange()
    {
        // Only the stored preference changes here. RCC_Settings is not touched, so the new mode
        // takes effect through Start.
        controlCounter = 1;

        
        
        // Cycles Button to Tilt, Tilt to Steering, and Steering back to Button. Any other stored
        // value is left unchanged.
        if (PlayerPrefs.GetString("Control") == "Button")
        {
            PlayerPrefs.SetString("Control", "Tilt");
        }
        else if (PlayerPrefs.GetString("Control") == "Tilt")
        {
            PlayerPrefs.SetString("Control", "Steering");
        }
        else if (PlayerPrefs.GetString("Control") == "Steering")
        {
            PlayerPrefs.SetString("Control", "Button");
        }

    }

    /// <summary>
    /// Plays the animation, hides the button so it cannot be pressed twice, stops the countdown so
    /// that time can no longer run out, then lets ShowComplete show the result after its delay.
    /// </summary>
    public void Werfer_Buton()
    {

        AnimWerfer.SetBool("MyAnim", true);
        print("aaa");
        Werfer_Button.SetActive(false);
        // Stopping by name works because Start launched LevelTimeDisplay with the string overload.
        // From here on TimeOver can no longer become true.
        StopCoroutine("LevelTimeDisplay");
        StartCoroutine("ShowComplete");
    }

    IEnumerator LevelIntro()
    {
        // Only the block for the current level runs. Each one yields once, for 8 seconds of scaled
        // time.
        if (LevelSelection1.LevelNo == 1)
        {
            InstructionPanel_1.SetActive(true);
            Scene_Cam1.SetActive(true);

            // The countdown started in Start keeps running during this wait.
            yield return new WaitForSeconds(8f);

            InstructionPanel_1.SetActive(false);
            Scene_Cam1.SetActive(false);
            RccCam.SetActive(true);
            RccButtons.SetActive(true);
            player.GetComponent<AudioSource>().Play();
        }

        if (LevelSelection1.LevelNo == 2)
        {
            InstructionPanel_2.SetActive(true);
            Scene_Cam2.SetActive(true);

            yield return new WaitForSeconds(8f);

            InstructionPanel_2.SetActive(false);
            Scene_Cam2.SetActive(false);
            RccCam.SetActive(true);
            RccButtons.SetActive(true);
            player.GetComponent<AudioSource>().Play();
        }


        if (LevelSelection1.LevelNo == 3)
        {
            InstructionPanel_3.SetActive(true);
            Scene_Cam3.SetActive(true);

            yield return new WaitForSeconds(8f);

            InstructionPanel_3.SetActive(false);
            Scene_Cam3.SetActive(false);
            RccCam.SetActive(true);
            RccButtons.SetActive(true);
            player.GetComponent<AudioSource>().Play();
        }

        if (LevelSelection1.LevelNo == 4)
        {
            InstructionPanel_4.SetActive(true);
            Scene_Cam4.SetActive(true);

            yield return new WaitForSeconds(8f);

            InstructionPanel_4.SetActive(false);
            Scene_Cam4.SetActive(false);
            RccCam.SetActive(true);
            RccButtons.SetActive(true);
            player.GetComponent<AudioSource>().Play();
        }

        if (LevelSelection1.LevelNo == 5)
        {
            InstructionPanel_5.SetActive(true);
            Scene_Cam5.SetActive(true);

            yield return new WaitForSeconds(8f);

            InstructionPanel_5.SetActive(false);
            Scene_Cam5.SetActive(false);
            RccCam.SetActive(true);
            RccButtons.SetActive(true);
            player.GetComponent<AudioSource>().Play();
        }

        if (LevelSelection1.LevelNo == 6)
        {
            InstructionPanel_6.SetActive(true);
            Scene_Cam6.SetActive(true);

            yield return new WaitForSeconds(8f);

            InstructionPanel_6.SetActive(false);
            Scene_Cam6.SetActive(false);
            RccCam.SetActive(true);
            RccButtons.SetActive(true);
            player.GetComponent<AudioSource>().Play();
        }

        if (LevelSelection1.LevelNo == 7)
        {
            InstructionPanel_7.SetActive(true);
            Scene_Cam7.SetActive(true);

            yield return new WaitForSeconds(8f);

            InstructionPanel_7.SetActive(false);
            Scene_Cam7.SetActive(false);
            RccCam.SetActive(true);
            RccButtons.SetActive(true);
            player.GetComponent<AudioSource>().Play();
        }

        if (LevelSelection1.LevelNo == 8)
        {
            InstructionPanel_8.SetActive(true);
            Scene_Cam8.SetActive(true);

            yield return new WaitForSeconds(8f);

            InstructionPanel_8.SetActive(false);
            Scene_Cam8.SetActive(false);
            // These two cars stay visible during the level 8 intro and are removed when driving
            // starts.
            TrafficCar1.SetActive(false);
            TrafficCar2.SetActive(false);
            RccCam.SetActive(true);
            RccButtons.SetActive(true);
            player.GetComponent<AudioSource>().Play();
        }

        if (LevelSelection1.LevelNo == 9)
        {
            InstructionPanel_9.SetActive(true);
            Scene_Cam9.SetActive(true);

            yield return new WaitForSeconds(8f);

            InstructionPanel_9.SetActive(false);
            Scene_Cam9.SetActive(false);
            RccCam.SetActive(true);
            RccButtons.SetActive(true);
            player.GetComponent<AudioSource>().Play();
        }
        if (LevelSelection1.LevelNo == 10)
        {
            InstructionPanel_10.SetActive(true);
            Scene_Cam10.SetActive(true);

            yield return new WaitForSeconds(8f);

            InstructionPanel_10.SetActive(false);
            Scene_Cam10.SetActive(false);
            // As with level 8, these cars are removed only after the intro camera has shown them.
            TrafficCar3.SetActive(false);
            TrafficCar8.SetActive(false);
            RccCam.SetActive(true);
            RccButtons.SetActive(true);
            player.GetComponent<AudioSource>().Play();
        }
    }
    IEnumerator ShowComplete()
    {

        if (LevelSelection1.LevelNo == 1)
        {

            // Scaled time again, so a Pause during this wait stretches it.
            yield return new WaitForSeconds(7f);

            CompletePanel.SetActive(true);
            RccButtons.SetActive(false);
            Werfer_Button.SetActive(false);
            LevelNo.SetActive(false);
            RccCam.SetActive(true);
            AudioSourceTikTik.SetActive(false);
            player.GetComponent<AudioSource>().Stop();
            // Hands off to Update, which writes the completion key on the next frame.
            CheckComplete = true;

            // Same slow-down as the fail path. Next, Home or Replay then leave the scene.
            Time.timeScale = 0.01f;
            ADManager.Instance.HideBannerSmart();
            ADManager.Instance.ShowBannerTopLeftLarge();
            ADManager.Instance.ShowBannerTopRight();
            ADManager.Instance.Cleared();
        }
        if (LevelSelection1.LevelNo == 2)
        {

            yield return new WaitForSeconds(7f);

            // Unlike level 1, levels 2 to 10 leave the Werfer button, LevelNo, the tick audio and
            // the player's AudioSource as they are.
            CompletePanel.SetActive(true);
            RccButtons.SetActive(false);
            RccCam.SetActive(true);
          
            CheckComplete = true;
            Time.timeScale = 0.01f;
            ADManager.Instance.HideBannerSmart();
            ADManager.Instance.ShowBannerTopLeftLarge();
            ADManager.Instance.ShowBannerTopRight();
            ADManager.Instance.Cleared();
        }
        if (LevelSelection1.LevelNo == 3)
        {

            yield return new WaitForSeconds(7f);

            CompletePanel.SetActive(true);
            RccButtons.SetActive(false);
            RccCam.SetActive(true);
            
            CheckComplete = true;
            Time.timeScale = 0.01f;
            ADManager.Instance.HideBannerSmart();
            ADManager.Instance.ShowBannerTopLeftLarge();
            ADManager.Instance.ShowBannerTopRight();
            ADManager.Instance.Cleared();
        }
        if (LevelSelection1.LevelNo == 4)
        {

            yield return new WaitForSeconds(7f);

            CompletePanel.SetActive(true);
            RccButtons.SetActive(false);
            RccCam.SetActive(true);
            
            CheckComplete = true;
            Time.timeScale = 0.01f;
            ADManager.Instance.HideBannerSmart();
            ADManager.Instance.ShowBannerTopLeftLarge();
            ADManager.Instance.ShowBannerTopRight();
            ADManager.Instance.Cleared();
        }
        if (LevelSelection1.LevelNo == 5)
        {

            yield return new WaitForSeconds(7f);

            CompletePanel.SetActive(true);
            RccButtons.SetActive(false);
            RccCam.SetActive(true);
            
            CheckComplete = true;
            Time.timeScale = 0.01f;
            ADManager.Instance.HideBannerSmart();
            ADManager.Instance.ShowBannerTopLeftLarge();
            ADManager.Instance.ShowBannerTopRight();
            ADManager.Instance.Cleared();
        }

        if (LevelSelection1.LevelNo == 6)
        {

            yield return new WaitForSeconds(7f);

            CompletePanel.SetActive(true);
            RccButtons.SetActive(false);
            RccCam.SetActive(true);
            
            CheckComplete = true;
            Time.timeScale = 0.01f;
            ADManager.Instance.HideBannerSmart();
            ADManager.Instance.ShowBannerTopLeftLarge();
            ADManager.Instance.ShowBannerTopRight();
            ADManager.Instance.Cleared();
        }
        if (LevelSelection1.LevelNo == 7)
        {

            yield return new WaitForSeconds(7f);

            CompletePanel.SetActive(true);
            RccButtons.SetActive(false);
            RccCam.SetActive(true);
            
            CheckComplete = true;
            Time.timeScale = 0.01f;
            ADManager.Instance.HideBannerSmart();
            ADManager.Instance.ShowBannerTopLeftLarge();
            ADManager.Instance.ShowBannerTopRight();
            ADManager.Instance.Cleared();
        }
        if (LevelSelection1.LevelNo == 8)
        {

            yield return new WaitForSeconds(7f);

            CompletePanel.SetActive(true);
            RccButtons.SetActive(false);
            RccCam.SetActive(true);
            
            CheckComplete = true;
            Time.timeScale = 0.01f;
            ADManager.Instance.HideBannerSmart();
            ADManager.Instance.ShowBannerTopLeftLarge();
            ADManager.Instance.ShowBannerTopRight();
            ADManager.Instance.Cleared();
        }

        if (LevelSelection1.LevelNo == 9)
        {

            yield return new WaitForSeconds(7f);

            CompletePanel.SetActive(true);
            RccButtons.SetActive(false);
            RccCam.SetActive(true);
            
            CheckComplete = true;
            Time.timeScale = 0.01f;
            ADManager.Instance.HideBannerSmart();
            ADManager.Instance.ShowBannerTopLeftLarge();
            ADManager.Instance.ShowBannerTopRight();
            ADManager.Instance.Cleared();
        }

        if (LevelSelection1.LevelNo == 10)
        {

            yield return new WaitForSeconds(7f);

            CompletePanel.SetActive(true);
            RccButtons.SetActive(false);
            RccCam.SetActive(true);
            
            CheckComplete = true;
            Time.timeScale = 0.01f;
            ADManager.Instance.HideBannerSmart();
            ADManager.Instance.ShowBannerTopLeftLarge();
            ADManager.Instance.ShowBannerTopRight();
            ADManager.Instance.Cleared();
        }
    }

    public IEnumerator LevelTimeDisplay(int time)
    {
        // Minutes are derived once here and then decremented each time the remaining seconds drop
        // below a multiple of 60. For 91, minute starts at 1 and drops to 0 when time reaches 59.
        int minute = time / 60;
        while (time > 0)
        {
                // Decrements before displaying, so a start value of 91 shows "01:30" first, and
                // the last text inside the loop is "00:00".
                time--;
            // Remaining seconds crossing a minute boundary end in 59. For example, 120 followed by
            // 119 lowers minute from 2 to 1.
            if (time % 60 == 59)
            {
                minute--;
            }

            if (time >= 60)
            {
                // This is time modulo 60 using integer division. For 124 it gives 124 - 2*60 = 4.
                if (time - (time / 60) * 60 > 9)
                {
                    // The leading "0" is fixed, so minutes are shown as a single digit.
                    TimeDisplay.text = "0" + minute + ":" + (time - (time / 60) * 60);
                }
                else
                {
                    TimeDisplay.text = "0" + minute + ":0" + (time - (time / 60) * 60);
                }
            }
            else
            {
                // Below 60 seconds, time itself is the seconds part. Minute has already dropped to
                // 0 at 59.
                if (time > 9)
                {
                    TimeDisplay.text = "0" + minute + ":" + time;
                }
                else
                {
                    TimeDisplay.text = "0" + minute + ":0" + time;
                }
            }

            // Scaled by Time.timeScale, so at 0.01 each tick takes 100 real seconds.
            yield return new WaitForSeconds(1f);

            // Checked after the wait, so the tick plays for the values 9 down to 0, ten times in
            // all.
            if (time < 10)
            {
                AudioSourceTikTik.GetComponent<AudioSource>().Play();
            }
        }
        TimeDisplay.text = "00:00";
        // Update sees this on its next frame and runs the fail block.
        TimeOver = true;
    }


}
