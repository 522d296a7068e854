/*
 * Drives the level-selection screen. It hides level entries whose preceding level is flagged in
 * PlayerPrefs and records the chosen level. It then records the chosen control scheme and loads
 * GamePlay. A level button (Level01 to Level10) must come first, because only it opens
 * ControlPanel, where Button, Tilt or Steer start the load. Each panel change goes with a banner
 * swap on ADManager.Instance.
 */
using UnityEngine;
using System.Collections;

public class LevelSelection: MonoBehaviour {

	public GameObject levelsPanel;
	public GameObject loading;
	public GameObject music;
	public GameObject ControlPanel;
	public AudioSource Sound_Player;

	/// <summary>
	/// Entries for levels 2 to 10, looked up by name in Start. Level 1 has no entry, so it is never
	/// hidden.
	/// </summary>
	GameObject l2, l3, l4, l5, l6, l7, l8, l9, l10;
	private static LevelSelection instance;
 	public static LevelSelection Instance { get { return instance; } }
	public AudioClip click;
	/// <summary>
	/// Chosen level, 1 to 10. Being static, it survives the scene load, and ParkPointLvl1 reads it
	/// during gameplay to pick park points, arrows and the cutscene.
	/// </summary>
	public static int LevelNo;

	// Use this for initialization
	void Start () {
	
		 
		if (instance == null)
		{
			instance = this;
		}
		// GameObject.Find returns only active objects, so each object named "2" to "10" must exist
		// and be active when Start runs.
		l2 = GameObject.Find ("2");
		l3 = GameObject.Find ("3");
		l4 = GameObject.Find ("4");
		l5 = GameObject.Find ("5");
		l6 = GameObject.Find ("6");
		l7 = GameObject.Find ("7");
		l8 = GameObject.Find ("8");
		l9 = GameObject.Find ("9");
		l10 = GameObject.Find ("10");

		// Time scale persists across scene loads, so this resets it to normal whatever the
		// previous scene set.
		Time.timeScale = 1;
		if (MainMenu.musicCheck)
		{
			music.SetActive(true);
		}
		else
		{
			music.SetActive (false);
		}
	}

	void Update(){
	
		// Checked every frame: when key "lvN" holds 1, the entry for level N+1 is hidden. A
		// missing key reads as 0, so with only lv1 = 1, entry "2" is hidden and "3" to "10" stay
		// shown.
		if (PlayerPrefs.GetInt ("lv1") == 1) {
			l2.SetActive (false);


		}
		if (PlayerPrefs.GetInt ("lv2") == 1) {
			l3.SetActive (false);
		}

		if (PlayerPrefs.GetInt ("lv3") == 1) {
			l4.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("lv4") == 1) {
			l5.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("lv5") == 1) {
			l6.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("lv6") == 1) {
			l7.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("lv7") == 1) {
			l8.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("lv8") == 1) {
			l9.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("lv9") == 1) {
			l10.SetActive (false);
		}



	}


	public void Back(){

		Application.LoadLevel ("ModeSelection");
		ADManager.Instance.BackPress();

	}

	/// <summary>
	/// The other level buttons repeat these steps with their own number, e.g. Level04 stores 4 in
	/// LevelNo and in "Number". LevelNo must be set before a control button loads GamePlay.
	/// </summary>
	public void Level01(){
	
		levelsPanel.SetActive (false);
		LevelNo = 1;
	    PlayerPrefs.SetInt ("Number", 1);
		ControlPanel.SetActive (true);
		// Swaps the small top-left banner for the large one while ControlPanel is open; the
		// control buttons swap it back.
		ADManager.Instance.HideBannerTopLeft();
		ADManager.Instance.ShowBannerTopLeftLarge();

	}
	public void Level02(){

		levelsPanel.SetActive (false);
		LevelNo = 2;
		PlayerPrefs.SetInt ("Number", 2);
		ControlPanel.SetActive (true);
		ADManager.Instance.HideBannerTopLeft();
		ADManager.Instance.ShowBannerTopLeftLarge();
	}

	public void Level03(){

		levelsPanel.SetActive (false);
		LevelNo = 3;
		PlayerPrefs.SetInt ("Number", 3);
		ControlPanel.SetActive (true);
		ADManager.Instance.HideBannerTopLeft();
		ADManager.Instance.ShowBannerTopLeftLarge();
	}

	public void Level04(){

		levelsPanel.SetActive (false);
		LevelNo = 4;
		PlayerPrefs.SetInt ("Number", 4);
		ControlPanel.SetActive (true);
		ADManager.Instance.HideBannerTopLeft();
		ADManager.Instance.ShowBannerTopLeftLarge();
	}
	public void Level05(){

		levelsPanel.SetActive (false);
		LevelNo = 5;
		PlayerPrefs.SetInt ("Number", 5);
		ControlPanel.SetActive (true);
		ADManager.Instance.HideBannerTopLeft();
		ADManager.Instance.ShowBannerTopLeftLarge();
	}

	public void Level06(){

		levelsPanel.SetActive (false);
		LevelNo = 6;
		PlayerPrefs.SetInt ("Number", 6);
		ControlPanel.SetActive (true);
		ADManager.Instance.HideBannerTopLeft();
		ADManager.Instance.ShowBannerTopLeftLarge();
	}

	public void Level07(){

		levelsPanel.SetActive (false);
		LevelNo = 7;
		PlayerPrefs.SetInt ("Number", 7);
		ControlPanel.SetActive (true);
		ADManager.Instance.HideBannerTopLeft();
		ADManager.Instance.ShowBannerTopLeftLarge();
	}
	public void Level08(){

		levelsPanel.SetActive (false);
		LevelNo = 8;
		PlayerPrefs.SetInt ("Number", 8);
		ControlPanel.SetActive (true);
		ADManager.Instance.HideBannerTopLeft();
		ADManager.Instance.ShowBannerTopLeftLarge();
	}
	public void Level09(){

		levelsPanel.SetActive (false);
		LevelNo = 9;
		PlayerPrefs.SetInt ("Number", 9);
		ControlPanel.SetActive (true);
		ADManager.Instance.HideBannerTopLeft();
		ADManager.Instance.ShowBannerTopLeftLarge();
	}

	public void Level10(){

		levelsPanel.SetActive (false);
		LevelNo = 10;
		PlayerPrefs.SetInt ("Number", 10);
		ControlPanel.SetActive (true);
		ADManager.Instance.HideBannerTopLeft();
		ADManager.Instance.ShowBannerTopLeftLarge();
	}

	/// <summary>
	/// Loads GamePlay after a zero-second wait, so the load runs in the coroutine rather than
	/// inside the button handler.
	/// </summary>
	IEnumerator Scene1()
	{
		yield return new WaitForSeconds (0f);
		Application.LoadLevel ("GamePlay");
	}

	/// <summary>
	/// Tilt and Steer repeat these steps with their own "Control" value; Steer stores "Steering".
	/// </summary>
	public void Button(){

		PlayerPrefs.SetString("Control","Button");
	 	ControlPanel.SetActive (false);
		loading.SetActive(true);
		StartCoroutine (Scene1());
		ADManager.Instance.HideBannerTopLeftLarge();
		ADManager.Instance.ShowBannerTopLeft();

		ADManager.Instance.HideBannerTopRight();
		ADManager.Instance.ShowBannerTopRightLarge();
	}
	public void Tilt(){
		
		PlayerPrefs.SetString("Control","Tilt");
		ControlPanel.SetActive (false);
		loading.SetActive(true);
		StartCoroutine (Scene1());
		ADManager.Instance.HideBannerTopLeftLarge();
		ADManager.Instance.ShowBannerTopLeft();

		ADManager.Instance.HideBannerTopRight();
		ADManager.Instance.ShowBannerTopRightLarge();

	}
	public void Steer(){
		
		PlayerPrefs.SetString("Control","Steering");
		ControlPanel.SetActive (false);
		loading.SetActive(true);
		StartCoroutine (Scene1());
		ADManager.Instance.HideBannerTopLeftLarge();
		ADManager.Instance.ShowBannerTopLeft();

		ADManager.Instance.HideBannerTopRight();
		ADManager.Instance.ShowBannerTopRightLarge();
	}
}
