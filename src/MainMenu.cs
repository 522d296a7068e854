/*
 * Runs the main menu. It spins its own transform and keeps the music object and the on/off
 * indicators in step with the static musicCheck flag, which LevelSelection also reads. It switches
 * among the main, settings and exit panels, with matching banner swaps on ADManager.Instance. Its
 * control buttons write the same "Control" pref the level screen writes.
 */
using UnityEngine;

public class MainMenu: MonoBehaviour {


	public GameObject MainMenuPanel;
	public GameObject ExitPanel;
	public GameObject SettingsPanel;
	public GameObject music;
	public GameObject on;
	public GameObject off;
	/// <summary>
	/// Shared music setting; true means music plays. Start sets it to true each time this scene
	/// starts.
	/// </summary>
	public static bool musicCheck;
	static MainMenu instance;
 	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		off.SetActive (true);
		on.SetActive (false);
		musicCheck = true;
	}
	
	// Update is called once per frame
	void Update () {
	
		// Turns 40 degrees per second about both X and Z, independent of frame rate.
		transform.Rotate (40*Time.deltaTime,0,40*Time.deltaTime);

		// Reapplied every frame, so a change to musicCheck shows within one frame. The off object
		// is the one visible while music plays.
		if (musicCheck)
		{
			music.SetActive (true);
			off.SetActive (true);
			on.SetActive (false);
		}
		else
		{
			music.SetActive (false);
			off.SetActive (false);
			on.SetActive (true);
		}
     
	}
	public void Play() {

		Application.LoadLevel ("ModeSelection");

	}
	public void RateUs() {

		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.ambulancerescue");
	}
	public void PrivacyPolicy() {
		
		Application.OpenURL ("https://privacy.example/2019/01/privacy-policy.html");
	}
	/// <summary>
	/// The exit panel replaces the main panel; Yes then quits, while No restores the main panel and
	/// reverses the banner swap.
	/// </summary>
	public void Exit(){
		ExitPanel.SetActive (true);
		MainMenuPanel.SetActive (false);

		ADManager.Instance.Exit();
		ADManager.Instance.HideBannerTopRightLarge();
		ADManager.Instance.ShowBannerTopRight();

		ADManager.Instance.HideBannerTopLeft();
		ADManager.Instance.ShowBannerTopLeftLarge();

	}
	public void Settings(){
		SettingsPanel.SetActive (true);
		MainMenuPanel.SetActive (false);
		ExitPanel.SetActive (false);

		ADManager.Instance.HideBannerTopRightLarge();
		ADManager.Instance.ShowBannerTopRight();

		ADManager.Instance.HideBannerTopLeft();
		ADManager.Instance.ShowBannerTopLeftLarge();
	}
	public void Yes(){
		Application.Quit ();
	}
	public void No(){
		MainMenuPanel.SetActive (true);
		ExitPanel.SetActive (false);

		ADManager.Instance.HideBannerTopRight();
		ADManager.Instance.HideBannerTopLeftLarge();
		ADManager.Instance.ShowBannerTopRightLarge();
		ADManager.Instance.ShowBannerTopLeft();
	}

	public void SettingsBack(){
		SettingsPanel.SetActive (false);
		MainMenuPanel.SetActive (true);

		ADManager.Instance.HideBannerTopRight();
		ADManager.Instance.HideBannerTopLeftLarge();
		ADManager.Instance.ShowBannerTopRightLarge();
		ADManager.Instance.ShowBannerTopLeft();
		ADManager.Instance.BackPress();
	}
	public void soundmusic()
	{

		// Uses the visibility of off as the current state: Start and Update keep off active
		// exactly when musicCheck is true, so this flips the setting.
		if (off.activeInHierarchy)
		{
			print ("off");
			music.SetActive (false);

			off.SetActive (false);
			on.SetActive (true);
			musicCheck = false;
		}
		else
		{
			print("on");
			music.SetActive (true);

			off.SetActive (true);
			on.SetActive (false);
			musicCheck = true;
		}
	}
	public void Button(){

		PlayerPrefs.SetString("Control","Button");
		SettingsPanel.SetActive (false);
		MainMenuPanel.SetActive (true);
	}
	public void Tilt(){

		PlayerPrefs.SetString("Control","Tilt");
		SettingsPanel.SetActive (false);
		MainMenuPanel.SetActive (true);

	}
	public void Steer(){

		PlayerPrefs.SetString("Control","Steering");
		SettingsPanel.SetActive (false);
		MainMenuPanel.SetActive (true);
	}
}
