/*
 * Mode-selection screen: Mode1 and Mode2 load the two level-selection scenes, Back returns to
 * MainMenu, and Start swaps the large top-right banner for the small one.
 */
using UnityEngine;

public class Mode_Selection : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		Time.timeScale = 1;

		ADManager.Instance.HideBannerTopRightLarge();
		ADManager.Instance.ShowBannerTopRight();
	}
	
	void Update () {

	}


	public void Mode1(){

		Application.LoadLevel("LevelSelection1");

	}

 	public void Mode2(){

		Application.LoadLevel("LevelSelection2");

	}

	public void Back(){

		Application.LoadLevel("MainMenu");

		ADManager.Instance.HideBannerTopRight();
		ADManager.Instance.ShowBannerTopRightLarge();
		ADManager.Instance.BackPress();
	}

}
