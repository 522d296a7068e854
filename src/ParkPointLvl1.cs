/*
 * Handles the ambulance's objectives during gameplay from trigger and collision events on the
 * vehicle. Entering triggers tagged ParkPoint1 and ParkPoint2 sets two static flags. Once both are
 * set, Update starts the level's stretcher cutscene, freezes the Rigidbody and swaps that level's
 * park point and arrows, then clears the flags. Triggers tagged Complete and Complete1 pair up the
 * same way to set GamePlay.IsCompleted, and hitting an Enemy-tagged object sets GamePlay.IsFailed.
 * The level comes from LevelSelection.LevelNo, and scene objects come from the _GamePlay
 * reference.
 */
using UnityEngine;
using System.Collections;

public class ParkPointLvl1 : MonoBehaviour {

    /// <summary>
    /// Park point objects, one per level; the branch for LevelNo N hides LvlNP once both park
    /// triggers are reached.
    /// </summary>
    [Header("ParkPoints")]
    [SerializeField]
    public GameObject Lvl1P;
    public GameObject Lvl2P;
    public GameObject Lvl3P;
    public GameObject Lvl4P;
    public GameObject Lvl5P, Lvl6P, Lvl7P, Lvl8P, Lvl9P, Lvl10P;

    public myChecks[] checkPoints;
	public static int _index;
	public static int check_Length;
	public GameObject Arroww;
	/// <summary>
	/// Per-level guide arrows. For levels 2 to 10, the first arrow is hidden and the second shown
	/// when the park point is done; level 1 has no arrow swap.
	/// </summary>
	public GameObject Arrow1Lvl2,Arrow2lvl2,Arrow1Lvl3,Arrow2Lvl3,Arrow1Lvl4,Arrow2Lvl4,Arrow1Lvl5,Arrow1Lvl6,Arrow1Lvl7,Arrow1Lvl8,Arrow1Lvl9,Arrow1Lvl10;
	public GameObject Arrow2Lvl5,Arrow2Lvl6,Arrow2Lvl7,Arrow2Lvl8,Arrow2Lvl9,Arrow2Lvl10;
  	GameObject[] ParkPoints;

	public GamePlay _GamePlay;
	public GameObject CompletePrkPoint;
	/// <summary>
	/// Set by the Complete and Complete1 triggers. They can arrive in either order and on different
	/// frames; Update acts only once both are true, then clears them.
	/// </summary>
	public static bool CompleteReached;
	public static bool Complete1Reached;

	/// <summary>
	/// Set by the ParkPoint1 and ParkPoint2 triggers. Being static, they are shared by every
	/// instance and kept across scene loads; Update consumes them in pairs.
	/// </summary>
	public static bool ScenePoint1,ScenePoint2;



	// Use this for initialization
	void Start () {

		// Clears the completion pair so a value left from an earlier run cannot finish this one at
		// once.
		CompleteReached = false;
		Complete1Reached = false;
		Time.timeScale = 1;
		// Needs an AudioSource on this object, which is stopped at start.
		GetComponent<AudioSource> ().Stop ();
	 
	}

	// Update is called once per frame
	void Update () {

		// Both completion triggers were reached: hide the completion marker and report success to
		// GamePlay. Clearing the flags keeps this from firing again on later frames.
		if(CompleteReached && Complete1Reached)
		{
			CompletePrkPoint.SetActive(false);
			GamePlay.IsCompleted = true;
			CompleteReached = false;
			Complete1Reached = false;
		}

		// Both park triggers were reached. The flags are cleared at the end of this block, so the
		// cutscene starts once per pair of entries rather than every frame.
		if (ScenePoint1 && ScenePoint2) {
			
			StartCoroutine (StretcherCutscene ());
			// The vehicle stays kinematic for the whole cutscene. StretcherCutscene turns physics back on
			// only as its last step.
			GetComponent<Rigidbody> ().isKinematic = true;
			_GamePlay.ParkPoint.SetActive (true);
			// At most one of these branches matches. For example, LevelNo 3 hides Arrow1Lvl3 and
			// Lvl3P and shows Arrow2Lvl3, while level 1 only hides Lvl1P.
			if (LevelSelection.LevelNo == 1) {
				Lvl1P.SetActive (false);
          
                print ("Ho Aj Yr");
			}
			
			if (LevelSelection.LevelNo == 2) {
				
				Arrow1Lvl2.SetActive (false);
				Arrow2lvl2.SetActive (true);
				Lvl2P.SetActive (false);

				 
			}

			if (LevelSelection.LevelNo == 3) {
				 
				Arrow1Lvl3.SetActive (false);
				Arrow2Lvl3.SetActive (true);
				Lvl3P.SetActive (false);
			}

			if (LevelSelection.LevelNo == 4) {
				 
				Arrow1Lvl4.SetActive (false);
				Arrow2Lvl4.SetActive (true);
				Lvl4P.SetActive (false);
			}

			if (LevelSelection.LevelNo == 5) {
				Lvl5P.SetActive (false);
				Arrow1Lvl5.SetActive (false);
				Arrow2Lvl5.SetActive (true);
			}

			if (LevelSelection.LevelNo == 6) {
				Lvl6P.SetActive (false);
				Arrow1Lvl6.SetActive (false);
				Arrow2Lvl6.SetActive (true);
			}

			if (LevelSelection.LevelNo == 7) {
				Lvl7P.SetActive (false);
				Arrow1Lvl7.SetActive (false);
				Arrow2Lvl7.SetActive (true);
			}

			if (LevelSelection.LevelNo == 8) {
				Lvl8P.SetActive (false);
				Arrow1Lvl8.SetActive (false);
				Arrow2Lvl8.SetActive (true);
			}

			if (LevelSelection.LevelNo == 9) {
				Lvl9P.SetActive (false);
				Arrow1Lvl9.SetActive (false);
				Arrow2Lvl9.SetActive (true);
			}

			if (LevelSelection.LevelNo == 10) {
				Lvl10P.SetActive (false);
				Arrow1Lvl10.SetActive (false);
				Arrow2Lvl10.SetActive (true);
			}


			ScenePoint1 = false;
			ScenePoint2 = false;
		}





 

      


	}


	void OnTriggerEnter(Collider other)
	{ 

		// Each collider is handled in its own event, so ParkPoint1 and ParkPoint2 may be entered
		// separately and in either order; a flag just stays true until Update sees its partner.
		if (other.gameObject.tag == "ParkPoint1") {
			
		
				ScenePoint1 = true;
				print ("1");
			  
		 
		}
		else if (other.gameObject.tag == "ParkPoint2") {



				ScenePoint2 = true;
				print ("2");
			 
		 
		}


		// Checked independently of the park point tags; a Complete or Complete1 trigger sets its
		// flag whether or not the park points were reached.
		if (other.gameObject.tag == "Complete") {
			CompleteReached = true;
		  
		}
		if (other.gameObject.tag == "Complete1") {
			Complete1Reached = true;
		
		}



	}

	/// <summary>
	/// Any collision with an Enemy-tagged object marks the run as failed in GamePlay, on each such
	/// hit.
	/// </summary>
	void OnCollisionEnter (Collision other){

		if (other.gameObject.tag == "Enemy") {

            GamePlay.IsFailed = true;

		}
	}

	 
	/// <summary>
	/// Plays the chosen level's pickup sequence using _GamePlay's objects. Each branch follows one
	/// pattern. It hides RccButtons, waits 1 s, and swaps RccCam for that level's nurse camera,
	/// nurse and stretcher. After a wait it hides them and the level's passengers, shows the second
	/// scene and its camera for 4 s, then restores RccCam, RccButtons and physics. For level 1 that
	/// is 1 + 5.5 + 4 = 10.5 s before control returns.
	/// </summary>
	IEnumerator StretcherCutscene()
	{

		// LevelNo must be 1 to 10: physics, frozen in Update, comes back only through a matching
		// branch.
		if (LevelSelection.LevelNo == 1) {
			_GamePlay.RccButtons.SetActive (false);

			yield return new WaitForSeconds (1f);


			_GamePlay.RccCam.SetActive (false);
			_GamePlay.Nurse_Cam.SetActive (true);
			_GamePlay.Nurse.SetActive (true);
			_GamePlay.Stretcher.SetActive (true);
		 
			yield return new WaitForSeconds (5.5f);
		
			_GamePlay.Nurse_Cam.SetActive (false);
			_GamePlay.Stretcher.SetActive (false);
			_GamePlay.Nurse.SetActive (false);
			_GamePlay.Passanger1.SetActive(false);
			_GamePlay.Passanger2.SetActive(false);
			_GamePlay.Nursecamlvl1.SetActive(true);
			_GamePlay.StretcherScenelvl1.SetActive (true);
		

			yield return new WaitForSeconds (4f);
			_GamePlay.Nursecamlvl1.SetActive(false);
			_GamePlay.StretcherScenelvl1.SetActive (false);

			 
 
 

			// The gameplay camera and driving buttons return together, just before physics.
			_GamePlay.RccCam.SetActive (true);
					_GamePlay.RccButtons.SetActive (true);

					GetComponent<Rigidbody> ().isKinematic = false;
					 

		}


		if (LevelSelection.LevelNo == 2) {
			_GamePlay.RccButtons.SetActive (false);

			yield return new WaitForSeconds (1f);


			_GamePlay.RccCam.SetActive (false);
			_GamePlay.Nurse_Cam2.SetActive (true);
			_GamePlay.Nurse2.SetActive (true);
			_GamePlay.Stretcher2.SetActive (true);

			// Level 2's first shot lasts 7 s, so its sequence runs 1 + 7 + 4 = 12 s.
			yield return new WaitForSeconds (7f);

			_GamePlay.Nurse_Cam2.SetActive (false);
			_GamePlay.Stretcher2.SetActive (false);
			_GamePlay.Nurse2.SetActive (false);
			_GamePlay.Passanger3.SetActive(false);
			_GamePlay.Nursecamlvl2.SetActive(true);
			_GamePlay.StretcherScenelvl2.SetActive(true);
			yield return new WaitForSeconds (4f);
			_GamePlay.Nursecamlvl2.SetActive(false);
			_GamePlay.StretcherScenelvl2.SetActive(false);

			 
		 



			_GamePlay.RccCam.SetActive (true);
					_GamePlay.RccButtons.SetActive (true);

					GetComponent<Rigidbody> ().isKinematic = false;
					 

		}

		if (LevelSelection.LevelNo == 3) {
			_GamePlay.RccButtons.SetActive (false);

			yield return new WaitForSeconds (1f);


			_GamePlay.RccCam.SetActive (false);
			_GamePlay.Nurse_Cam3.SetActive (true);
			_GamePlay.Nurse3.SetActive (true);
			_GamePlay.Stretcher3.SetActive (true);
			yield return new WaitForSeconds (6f);

			_GamePlay.Nurse_Cam3.SetActive (false);
			_GamePlay.Stretcher3.SetActive (false);
			_GamePlay.Nurse3.SetActive (false);
			_GamePlay.Passanger4.SetActive(false);
			_GamePlay.Passanger5.SetActive(false);
			_GamePlay.Nursecamlvl3.SetActive(true);
			_GamePlay.StretcherScenelvl3.SetActive (true);
			 
			yield return new WaitForSeconds (4f);
			_GamePlay.Nursecamlvl3.SetActive(false);
			_GamePlay.StretcherScenelvl3.SetActive (false);

 

			_GamePlay.RccCam.SetActive (true);
					_GamePlay.RccButtons.SetActive (true);

					GetComponent<Rigidbody> ().isKinematic = false;
					 

		}

		if (LevelSelection.LevelNo == 4) {
			_GamePlay.RccButtons.SetActive (false);

			yield return new WaitForSeconds (1f);


			_GamePlay.RccCam.SetActive (false);
			_GamePlay.Nurse_Cam4.SetActive (true);
			_GamePlay.Nurse4.SetActive (true);
			_GamePlay.Stretcher4.SetActive (true);
			yield return new WaitForSeconds (5f);

			_GamePlay.Nurse_Cam4.SetActive (false);
			_GamePlay.Stretcher4.SetActive (false);
			_GamePlay.Nurse4.SetActive (false);
			_GamePlay.Passanger7.SetActive(false);
			// Levels 4 and 5 show the stretcher scene first and bring in its camera 0.5 s later,
			// adding half a second: level 4 runs 1 + 5 + 0.5 + 4 = 10.5 s.
			_GamePlay.StretcherScenelvl4.SetActive (true);
			yield return new WaitForSeconds (0.5f);
			_GamePlay.Nursecamlvl4.SetActive(true);

			yield return new WaitForSeconds (4f);
			_GamePlay.Nursecamlvl4.SetActive(false);
			_GamePlay.StretcherScenelvl4.SetActive (false);

			 
 

			_GamePlay.RccCam.SetActive (true);
					_GamePlay.RccButtons.SetActive (true);

					GetComponent<Rigidbody> ().isKinematic = false;
					 

		}

		if (LevelSelection.LevelNo == 5) {
			_GamePlay.RccButtons.SetActive (false);

			yield return new WaitForSeconds (1f);


			_GamePlay.RccCam.SetActive (false);
			_GamePlay.Nurse_Cam5.SetActive (true);
			_GamePlay.Nurse5.SetActive (true);
			_GamePlay.Stretcher5.SetActive (true);
			yield return new WaitForSeconds (4f);

			_GamePlay.Nurse_Cam5.SetActive (false);
			_GamePlay.Stretcher5.SetActive (false);
			_GamePlay.Nurse5.SetActive (false);
			_GamePlay.Passanger8.SetActive(false);
			_GamePlay.Passanger9.SetActive (false);
			_GamePlay.StretcherScenelvl5.SetActive (true);
			yield return new WaitForSeconds (0.5f);
			_GamePlay.Nursecamlvl5.SetActive(true);
			 
			yield return new WaitForSeconds (4f);
			_GamePlay.Nursecamlvl5.SetActive(false);
			_GamePlay.StretcherScenelvl5.SetActive (false);

 

			_GamePlay.RccCam.SetActive (true);
					_GamePlay.RccButtons.SetActive (true);

					GetComponent<Rigidbody> ().isKinematic = false;
					 

		}
		if (LevelSelection.LevelNo == 6) {
			_GamePlay.RccButtons.SetActive (false);

			yield return new WaitForSeconds (1f);


			_GamePlay.RccCam.SetActive (false);
			_GamePlay.Nurse_Cam6.SetActive (true);
			_GamePlay.Nurse6.SetActive (true);
			_GamePlay.Stretcher6.SetActive (true);

			yield return new WaitForSeconds (5.5f);

			_GamePlay.Nurse_Cam6.SetActive (false);
			_GamePlay.Stretcher6.SetActive (false);
			_GamePlay.Nurse6.SetActive (false);
			_GamePlay.Passanger11.SetActive (false);
				_GamePlay.Nursecamlvl6.SetActive(true);
				_GamePlay.StretcherScenelvl6.SetActive(true);
				yield return new WaitForSeconds (4f);
				_GamePlay.Nursecamlvl6.SetActive(false);
				_GamePlay.StretcherScenelvl6.SetActive(false);

 



			_GamePlay.RccCam.SetActive (true);
					_GamePlay.RccButtons.SetActive (true);

					GetComponent<Rigidbody> ().isKinematic = false;
					 

		}

		if (LevelSelection.LevelNo == 7) {
			_GamePlay.RccButtons.SetActive (false);

			yield return new WaitForSeconds (1f);


			_GamePlay.RccCam.SetActive (false);
			_GamePlay.Nurse_Cam7.SetActive (true);
			_GamePlay.Nurse7.SetActive (true);
			_GamePlay.Stretcher7.SetActive (true);
			yield return new WaitForSeconds (5f);

			_GamePlay.Nurse_Cam7.SetActive (false);
			_GamePlay.Stretcher7.SetActive (false);
			_GamePlay.Nurse7.SetActive (false);
			_GamePlay.Passanger13.SetActive (false);
			_GamePlay.Passanger14.SetActive (false);
			// Level 7 turns on its stretcher scene and camera in the same frame, unlike levels 4
			// and 5.
			_GamePlay.StretcherScenelvl7.SetActive(true);
			_GamePlay.Nursecamlvl7.SetActive(true);
			yield return new WaitForSeconds (4f);
			_GamePlay.Nursecamlvl7.SetActive(false);
			_GamePlay.StretcherScenelvl7.SetActive (false);

 

			_GamePlay.RccCam.SetActive (true);        
					_GamePlay.RccButtons.SetActive (true);

					GetComponent<Rigidbody> ().isKinematic = false;
					 

		}

		if (LevelSelection.LevelNo == 8) {
			_GamePlay.RccButtons.SetActive (false);

			yield return new WaitForSeconds (1f);


			_GamePlay.RccCam.SetActive (false);
			_GamePlay.Nurse_Cam8.SetActive (true);
			_GamePlay.Nurse8.SetActive (true);
			_GamePlay.Stretcher8.SetActive (true);
			yield return new WaitForSeconds (7f);

			_GamePlay.Nurse_Cam8.SetActive (false);
			_GamePlay.Stretcher8.SetActive (false);
			_GamePlay.Nurse8.SetActive (false);
			_GamePlay.Passanger15.SetActive(false);
			_GamePlay.Passanger16.SetActive (false);
			_GamePlay.Nursecamlvl8.SetActive(true);
			_GamePlay.StretcherScenelvl8.SetActive (true);
			 
			yield return new WaitForSeconds (4f);
			_GamePlay.Nursecamlvl8.SetActive(false);
			_GamePlay.StretcherScenelvl8.SetActive (false);
	 


			_GamePlay.RccCam.SetActive (true);
					_GamePlay.RccButtons.SetActive (true);

					GetComponent<Rigidbody> ().isKinematic = false;
					 

		}

 

		if (LevelSelection.LevelNo == 9) {
			_GamePlay.RccButtons.SetActive (false);

			yield return new WaitForSeconds (1f);


			_GamePlay.RccCam.SetActive (false);
			_GamePlay.Nurse_Cam9.SetActive (true);
			_GamePlay.Nurse9.SetActive (true);
			_GamePlay.Stretcher9.SetActive (true);
			yield return new WaitForSeconds (7f);

			_GamePlay.Nurse_Cam9.SetActive (false);
			_GamePlay.Stretcher9.SetActive (false);
			_GamePlay.Nurse9.SetActive (false);
			_GamePlay.Passanger17.SetActive(false);
			_GamePlay.Nursecamlvl9.SetActive(true);
			_GamePlay.StretcherScenelvl9.SetActive (true);
			yield return new WaitForSeconds (4f);
			_GamePlay.Nursecamlvl9.SetActive(false);
			_GamePlay.StretcherScenelvl9.SetActive (false);

 

			_GamePlay.RccCam.SetActive (true);
					_GamePlay.RccButtons.SetActive (true);

					GetComponent<Rigidbody> ().isKinematic = false;
					 

		}

		if (LevelSelection.LevelNo == 10) {
			_GamePlay.RccButtons.SetActive (false);

			yield return new WaitForSeconds (1f);


			_GamePlay.RccCam.SetActive (false);
			_GamePlay.Nurse_Cam10.SetActive (true);
			_GamePlay.Nurse10.SetActive (true);
			_GamePlay.Stretcher10.SetActive (true);
			yield return new WaitForSeconds (5f);

			_GamePlay.Nurse_Cam10.SetActive (false);
			_GamePlay.Stretcher10.SetActive (false);
			_GamePlay.Nurse10.SetActive (false);
			_GamePlay.Passanger19.SetActive(false);
			_GamePlay.Nursecamlvl10.SetActive(true);
			_GamePlay.StretcherScenelvl10.SetActive (true);
		 
			yield return new WaitForSeconds (4f);
			_GamePlay.Nursecamlvl10.SetActive(false);
			_GamePlay.StretcherScenelvl10.SetActive (false);

 

			_GamePlay.RccCam.SetActive (true);
					_GamePlay.RccButtons.SetActive (true);

					GetComponent<Rigidbody> ().isKinematic = false;
 






		}
				


	}


	/// <summary>
	/// Wraps an array so checkPoints can be edited in the Inspector as a list of groups, since
	/// Unity does not serialize an array of arrays directly.
	/// </summary>
	[System.Serializable]
	public class myChecks
	{


	 
		public GameObject[] Check_No;

	}
}
