/*
 * Tracks a parking attempt through shared static flags: entering triggers tagged ParkPoint1 and
 * ParkPoint2 sets one flag each, and on the first frame both are set this object's Rigidbody goes
 * kinematic and Werfer_Button_Bool turns true. Touching anything tagged Enemy, by trigger or by
 * collision, sets GamePlay1.IsFailed. Start resets the completion flags because statics keep their
 * values across scene loads.
 */
using UnityEngine;

public class ParkPointLvl2 : MonoBehaviour
{
    public myChecks[] checkPoints;

    public static int _index;
    public static int check_Length;
    GameObject[] ParkPoints;

    public GamePlay1 _GamePlay1;

    public static bool CompleteReached;
    public static bool Complete1Reached;

    public static bool ScenePoint1 = false;
    public static bool ScenePoint2 = false;
    public static bool Werfer_Button_Bool = false;



    [SerializeField]
    public  GameObject Lvl1P;

    public GameObject Lvl2P;
    public GameObject Lvl3P;
    public GameObject Lvl4P;
    public GameObject Lvl5P;
    public GameObject Lvl6P;
    public GameObject Lvl7P;
    public GameObject Lvl8P;
    public GameObject Lvl9P;
    public GameObject Lvl10P;



    // Use this for initialization
    void Start()
    {
        // ScenePoint1 and ScenePoint2 are only reset by Update, after both have been set.
        CompleteReached = false;
        Werfer_Button_Bool = false;
        Complete1Reached = false;
        Time.timeScale = 1;
        // Needs an AudioSource on this object; it is stopped so it stays silent at the start of
        // the level.
        GetComponent<AudioSource>().Stop();
    }

    // Update is called once per frame
    void Update()
    {
        // The two points can be reached in either order; clearing both flags afterwards makes this
        // block run once per completed pair.
        if (ScenePoint1 && ScenePoint2)
        {
            Werfer_Button_Bool = true;
            // Kinematic stops physics from moving the body, holding it where it parked.
            GetComponent<Rigidbody>().isKinematic = true;
            ScenePoint1 = false;
            ScenePoint2 = false;
        }

    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "ParkPoint1")
        {
            ScenePoint1 = true;
            print("1");
        }
        if (other.gameObject.tag == "ParkPoint2")
        {
            ScenePoint2 = true;
            print("2");
        }
        if (other.gameObject.tag == "Enemy")
        {
            GamePlay1.IsFailed = true;
        }
    }
    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            GamePlay1.IsFailed = true;
        }
    }
    /// <summary>
    /// Wrapping the inner array in a serializable class lets Unity show and save checkPoints, an
    /// array of arrays, in the inspector.
    /// </summary>
    [System.Serializable]
    public class myChecks
    {
        public GameObject[] Check_No;
    }
}
