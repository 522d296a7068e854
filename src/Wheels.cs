using UnityEngine;

public class Wheels : MonoBehaviour {

	public static float speed = 5f;
	// Use this for initialization
	void Start () {
	
		Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update () {
	
		// Turns speed degrees on X every frame, so the spin rate follows the frame rate.
		transform.Rotate (speed,0,0);
	}
}
